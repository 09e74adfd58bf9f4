/*
 * Runs a pod-opening sequence. Start looks up scene objects by name, waits seven seconds, then
 * slides peep1 to peep2's depth and swaps peep2's texture when that move ends. OpenPod slides the
 * inside pod forward, hides or disables the pod UI pieces, fades and then destroys the back glow,
 * and plays the Open animation. It also sets fadetint, so FixedUpdate starts fading the pod glow's
 * tint. OpenPod uses the fields that Start fills, so it must run after Start's lookups.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class PlayPodAnim : MonoBehaviour
{
	private Animation anim;
	/// <summary>
	/// Alpha of the pod glow tint. FixedUpdate lowers it by 0.01 per step while fadetint is set, so
	/// starting from 0.5 it reaches zero after about 50 steps.
	/// </summary>
	private float tint = 0.5f;
	private bool fadetint;
	
	public GameObject podglow;
	public GameObject bacglow; 
	
	public GameObject podui1;
	public GameObject podui2;
	public GameObject podui3;
	public GameObject podui4;
	public GameObject podui5;
	public GameObject podui6;
	public GameObject podui7;
	public GameObject podui8;
	public GameObject podui9;

	
	public GameObject pivot;

	public virtual IEnumerator Start () {

		pivot = GameObject.Find("CamPivot");
		podglow = GameObject.Find("Podglow");
		bacglow = GameObject.Find("backglow");
		podui1 = GameObject.Find("podUIgraph");
		podui2 = GameObject.Find("podUInumbers");
		podui3 = GameObject.Find("podUInumbershimmer");
		podui4 = GameObject.Find("Redgraph");
		podui5 = GameObject.Find("Counter");
		podui6 = GameObject.Find("Bluereadout");
		podui7 = GameObject.Find("Redreadout");
		podui8 = GameObject.Find("Glasspanel");
		podui9 = GameObject.Find("Coverup1");
		
		// The Animation on pod_3; OpenPod plays its Open clip.
		anim = (Animation)GameObject.Find("pod_3").gameObject.GetComponent(typeof(Animation));

		GameObject Peep1 = GameObject.Find("peep1");
		GameObject Peep2 = GameObject.Find("peep2");
	
		yield return new WaitForSeconds(7.0f);
		// Moves peep1 along z only, to peep2's current depth, over 4 seconds. oncompletetarget
		// sends LookLeft to this object, not to peep1.
		iTween.MoveTo(Peep1, iTween.Hash("z",Peep2.transform.position.z,"time", 4, "oncomplete", "LookLeft", "oncompletetarget", this.gameObject));
		

	}
	public virtual  void DestroyGlow (){

		Object.Destroy(bacglow, 0);
	}
	/// <summary>
	/// Gives peep2's first material the peep2_1 texture from Resources. It runs once peep1's move
	/// finishes.
	/// </summary>
	public virtual  void LookLeft (){
		GameObject peep2 = GameObject.Find("peep2");
		peep2.renderer.materials[0].SetTexture("_MainTex",  (Texture) Resources.Load("peep2_1"));
	}
	
	public virtual  void OpenPod (){
		GameObject peep1 = GameObject.Find("peep1");
		GameObject peep2 = GameObject.Find("peep2");
		GameObject playerpod = GameObject.Find("insidepod");

		// Snaps the inside pod to a fixed start point first, so the 2.9 second tween always covers
		// the same stretch, z 9.26 to 11.75.
		playerpod.transform.position = new Vector3 (-0.1955562f,0.2372384f,9.257446f);
		iTween.MoveTo(playerpod, iTween.Hash("position", new Vector3 (-0.1955562f,0.2372384f,11.75321f), "time", 2.9f, "easeMode", "linear"));
		podui1.renderer.enabled = false;
		podui2.renderer.enabled = false;
		podui3.renderer.enabled = false;
		podui4.renderer.enabled = false;
		podui5.renderer.enabled = false;
		// These three objects lose only their colliders, so they no longer take clicks; their
		// renderers are left as they were.
		podui6.collider.enabled = false;
		podui7.collider.enabled = false;
		podui8.collider.enabled = false;
		podui9.renderer.enabled = false;
		fadetint = true;
		// Fades the back glow to alpha 0 over 4 seconds; DestroyGlow on this object then removes
		// it.
		iTween.FadeTo(bacglow, iTween.Hash("alpha", 0, "time", 4, "oncomplete", "DestroyGlow", "easeMode", "linear", "onCompleteTarget", this.gameObject));

		anim.Play ("Open");
		GameObject.Find("pod_3").collider.enabled = false;

	}
	/// <summary>
	/// Runs at the fixed timestep, so how long the fade takes depends on that rate and not on frame
	/// rate.
	/// </summary>
	public virtual  void FixedUpdate (){
		if(fadetint==true){
			if(tint >0){
				// Only the alpha changes from step to step; the colour channels stay the same.
				Color col = new Color(128f,128f,128f,tint);
				podglow.renderer.material.SetColor("_TintColor", col);
				tint -= 0.01f;
			}
			
		}
		
	}
}
