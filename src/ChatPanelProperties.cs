/*
 * Stores a single integer state on its object and has no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class ChatPanelProperties : MonoBehaviour {
	public int state;
}
