/*
 * Ten seconds after start, turns Obj to a fixed angle over 20 seconds while moving it along
 * MovePath over 40; RotateCar makes the same turn in 10.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CarMovement : MonoBehaviour {

	public Transform[] MovePath;	
	public GameObject Obj;
	
	virtual public IEnumerator  Start (){
	yield return new WaitForSeconds (10);
		iTween.RotateTo(Obj,new Vector3(270,460,0),20);
		iTween.MoveTo(Obj, iTween.Hash("path", MovePath, "time", 40));
	}
	virtual public void  RotateCar (){
		iTween.RotateTo(Obj,new Vector3(270,460,0),10);	
	}
}
