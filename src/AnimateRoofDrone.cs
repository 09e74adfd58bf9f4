/*
 * When run as a coroutine, Go asks MusicManager to play track 3 if MusicTracks exists. It then
 * sends this object along MovePath over 10 seconds and levels its rotation. At the end of the
 * path, TalkWithDrone passes a TalkWithDrone message to the Actions object found in Start.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AnimateRoofDrone : MonoBehaviour {
	
	public Transform[] MovePath;
	public GameObject Actions;
	
	
	virtual public void  Start (){
		Actions = GameObject.Find("Actions");
	}
	virtual public IEnumerator  Go (){
	if (GameObject.Find("MusicTracks")){
			GameObject.Find("MusicTracks").GetComponent("MusicManager").SendMessage("PlayTrack3");
		}
		yield return new WaitForSeconds (3);
		// oncompletetarget makes iTween call TalkWithDrone on this object rather than on the
		// tweened one.
		iTween.MoveTo(gameObject, iTween.Hash("path", MovePath, "time", 10, "oncomplete", "TalkWithDrone", "oncompletetarget", gameObject));
		yield return new WaitForSeconds (2);
		iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0,0,0), "time", 4));
	}
	virtual public void  TalkWithDrone (){
		
		Actions.SendMessage("TalkWithDrone");
	}
}
