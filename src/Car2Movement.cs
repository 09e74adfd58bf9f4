/*
 * Four seconds after start, moves Obj along MovePath over 15 seconds at a steady speed, using
 * linear easing.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Car2Movement : MonoBehaviour {

	public Transform[] MovePath;	
	public GameObject Obj;
	
	virtual public IEnumerator  Start (){
	yield return new WaitForSeconds (4);
		iTween.MoveTo(Obj, iTween.Hash("path", MovePath, "time", 15, "easeType", "linear"));
	}
}
