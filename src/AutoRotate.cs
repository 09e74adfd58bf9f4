/*
 * Spins the object about its Y axis forever: each linear tween of Cycle seconds calls Rotate again
 * when it ends.
 */
using UnityEngine;

[System.Serializable]
public class AutoRotate : MonoBehaviour
{
	public float Cycle = 1;


	public virtual  void  Start (){
		
		Rotate();
		
		
	}
	
	public virtual  void  Rotate (){
		iTween.RotateBy(this.gameObject, iTween.Hash("amount", new Vector3(0,1,0), "time", Cycle, "easetype", "linear", "oncomplete", "Rotate"));
		
	}
}
