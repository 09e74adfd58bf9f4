/*
 * Flickers the light by swapping its range between normalRange and flRange every waitingTime
 * seconds, without end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Shimmer : MonoBehaviour
{
	public float waitingTime = 0.05f;
	public int normalRange = 3;
	public float flRange = 0.5f;
	
	public virtual IEnumerator Start (){
		
	while( true )
	{
		// A starting range other than normalRange is set to normalRange first.
		if(light.range==normalRange)
			light.range=flRange;
		else
			light.range=normalRange;
		yield return new WaitForSeconds(waitingTime); 
	}
	}
}
