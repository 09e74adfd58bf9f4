/*
 * Component whose only method, Start, is empty, so it adds no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class BringCameraHere : MonoBehaviour {
	
	
	
	virtual public void  Start (){
	}
}
