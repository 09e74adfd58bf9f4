/*
 * Flickers the material colour by swapping its alpha between tintA and tintB every waitingTime
 * seconds; the RGB values never change.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class ShimmerTexture : MonoBehaviour
{
	public float waitingTime = 0.05f;
	public float tintA = 1;
	public float tintB = 0.9f;
	public float tint = 1;
	
	public virtual IEnumerator Start (){
		while( true )
		{
			// tint starts equal to tintA, so the first colour set uses tintB.
			if(tint==tintA)
				tint=tintB;
			else
				tint=tintA;
			
			Color colr= new Color(0.2f,0.8f,1,tint);

			renderer.material.SetColor("_Color",colr);
			
			yield return new WaitForSeconds(waitingTime); 
		}
	}
}
