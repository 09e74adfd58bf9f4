/*
 * When run as a coroutine, Anim1 moves Obj to the object named wdwp1 and then starts Anim2. Anim2
 * turns Obj, sends it along MovePath over 30 seconds and turns it again partway along.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AnimateWindowDrone : MonoBehaviour {
	
	public Transform[] MovePath;	
	public GameObject Obj;
	
	virtual public IEnumerator  Anim1 (){
		yield return new WaitForSeconds (5);
		iTween.MoveTo(Obj, iTween.Hash("position", GameObject.Find("wdwp1").transform.position, "time", 10));
		yield return new WaitForSeconds (3);
		// Anim2 begins while the 10 second move above still has 7 seconds left.
		StartCoroutine(Anim2());
	}
	virtual public IEnumerator  Anim2 (){
		iTween.RotateTo(Obj, iTween.Hash("rotation", new Vector3(0,200,0), "time", 8));
		yield return new WaitForSeconds (3);
		iTween.MoveTo(Obj, iTween.Hash("path", MovePath, "time", 30));
		yield return new WaitForSeconds (5);
		iTween.RotateTo(Obj, iTween.Hash("rotation", new Vector3(0,270,0), "time", 8));
	}
	virtual public void Anim3(){

	}
}
