/*
 * Attaches to an object but does nothing: Start and Update are empty.
 */
using UnityEngine;

[System.Serializable]
public class Rotator : MonoBehaviour
{
	public virtual  void  Start (){
	}
	
	public virtual  void  Update (){
	}
}
