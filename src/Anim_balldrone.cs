/*
 * Thirty-six seconds after start, spins the drone and moves it to a fixed point over 8 seconds;
 * iTween then calls AwayDrone, which moves it elsewhere over 18 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Anim_balldrone : MonoBehaviour {
	
	public GameObject drone;
	
	public virtual void AwayDrone() {
		iTween.MoveTo(drone, iTween.Hash("position", new Vector3(-6.602058f,0.7452119f,3.962013f), "time", 18));
	}
	virtual public IEnumerator  Start (){
	yield return new WaitForSeconds (36);
		iTween.RotateTo(drone, iTween.Hash("rotation", new Vector3(270,0,-1500), "time", 16));
		iTween.MoveTo(drone, iTween.Hash("position", new Vector3(-2.726972f,0.7452119f,3.962013f), "time", 8, "oncomplete", "AwayDrone"));
	}
}
