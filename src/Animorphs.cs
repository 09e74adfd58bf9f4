/*
 * Runs a timed intro: Start fades the screen in, sets the camera and light moving, and launches
 * coroutines together. Each coroutine's delay is therefore measured from scene start, and each
 * fades the logo or this object's text, or shows credits. Credits ends by fading a black overlay
 * and this object's audio, then loads room1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Animorphs : MonoBehaviour {
	public GameObject cam;
	public GameObject plight;
	public GameObject logo;
	public GameObject fadeblack;
	public GameObject creditprefab;
	
	
	
	virtual public void  Start (){
		// The fade object has to be added before CameraFadeFrom can fade from full cover to clear
		// over 5 seconds.
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(1,5);
		AnimateCamera();
		AnimateLight();
		StartCoroutine(AnimateLogo());
		StartCoroutine(AnimateLogo2());
		StartCoroutine(AnimateText1());
		StartCoroutine(AnimateText2());
		AnimateFadeToBlack();
		StartCoroutine(Credits()); 
	}
	
	virtual public void  AnimateCamera (){
		iTween.MoveTo(cam, iTween.Hash("position", new Vector3(-5.123794e-07f,1.0f,2.751812f), "time", 60));
		iTween.RotateTo(cam, iTween.Hash("rotation", new Vector3(0,180,4), "time", 70));
	}
	virtual public void  AnimateLight (){
		iTween.MoveTo(plight, iTween.Hash("position", new Vector3(-0.3373764f,1,-3.554145f), "time", 60, "easeMode", "linear"));
	}
	virtual public IEnumerator  AnimateLogo (){
		// The logo fades in from 12 to 17 seconds, and AnimateLogo2 fades it out from 22 to 24
		// seconds.
		yield return new WaitForSeconds (12);
		iTween.FadeTo(logo, iTween.Hash("alpha", 1.0f, "time", 5));
	}
	virtual public IEnumerator  AnimateLogo2 (){
		yield return new WaitForSeconds (22);
		iTween.FadeTo(logo, iTween.Hash("alpha", 0, "time", 2));
	}
	
	virtual public IEnumerator  AnimateText1 (){
		// This object's own text fades in from 4 to 6 seconds, and AnimateText2 fades it out from
		// 8 to 10 seconds.
		yield return new WaitForSeconds (4);
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 1.0f, "time", 2));
	}
	virtual public IEnumerator  AnimateText2 (){
		yield return new WaitForSeconds (8);
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 0, "time", 2));
	}
	virtual public void  AnimateFadeToBlack (){
	}
	virtual public IEnumerator  Credits (){
		GameObject creditText;
		yield return new WaitForSeconds (26);
		// Each credit spawns a new copy of the prefab for the role title but overwrites the one
		// object named creditname, so the five credits appear at 26, 30, 34, 38 and 42 seconds.
		creditText=(GameObject)Instantiate(creditprefab,new Vector3(0.5f,0.5f,0.5f),transform.rotation);
			creditText.guiText.text="Design & Story";
			GameObject.Find("creditname").guiText.text="Mara Ellison & Tobin Reyes";
		yield return new WaitForSeconds (4);
		creditText=(GameObject)Instantiate(creditprefab,new Vector3(0.5f,0.5f,0.5f),transform.rotation);
			creditText.guiText.text="Art";
			GameObject.Find("creditname").guiText.text="Ivo Lindqvist";
		yield return new WaitForSeconds (4);
		creditText=(GameObject)Instantiate(creditprefab,new Vector3(0.5f,0.5f,0.5f),transform.rotation);
			creditText.guiText.text="Coding";
			GameObject.Find("creditname").guiText.text="Tobin Reyes";
		yield return new WaitForSeconds (4);
		creditText=(GameObject)Instantiate(creditprefab,new Vector3(0.5f,0.5f,0.5f),transform.rotation);
			creditText.guiText.text="Writing";
			GameObject.Find("creditname").guiText.text="Mara Ellison";
		yield return new WaitForSeconds (4);
		creditText=(GameObject)Instantiate(creditprefab,new Vector3(0.5f,0.5f,0.5f),transform.rotation);
			creditText.guiText.text="Music";
			GameObject.Find("creditname").guiText.text="Pale Circuit";
		// Overlay and audio fade begin at 45 seconds, and the 5 second wait lets the overlay
		// become fully opaque before room1 loads at 50.
		yield return new WaitForSeconds (3);
			iTween.FadeTo(fadeblack, iTween.Hash("alpha", 1.0f, "time", 5));
			iTween.AudioTo(gameObject, iTween.Hash("volume", 0f, "time", 4.0f));
		yield return new WaitForSeconds (5);
		Application.LoadLevel("room1");
	}
		
}
