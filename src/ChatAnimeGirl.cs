/*
 * Clicking this object moves Obj to a fixed position in 0.2 seconds with linear easing.
 */
using UnityEngine;

[System.Serializable]
public class ChatAnimeGirl : MonoBehaviour {
	
	public GameObject Obj;	

	
	virtual public void  OnMouseUpAsButton (){
		iTween.MoveTo(Obj, iTween.Hash("position", new Vector3( -1.008399f,-0.4833145f,-12.95615f), "time", .2f, "easeType", "linear"));
	}
}
