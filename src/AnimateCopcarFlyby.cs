/*
 * Six seconds after start, moves this object along MovePath over 20 seconds, and 3 seconds into
 * that move begins a 10 second turn toward a fixed angle.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AnimateCopcarFlyby : MonoBehaviour {
	
	public Transform[] MovePath;
	
	virtual public IEnumerator  Start (){
	yield return new WaitForSeconds (6);
		iTween.MoveTo(gameObject, iTween.Hash("path", MovePath, "time", 20));
		yield return new WaitForSeconds (3);
		iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(357.9279f,192.6565f,98.13985f), "time", 10));
	}
	virtual public void  Update (){
	
	}
}
