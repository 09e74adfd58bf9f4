/*
 * On start, an object named InitAlley moves CamPivot to CamPos1's position; any other name does
 * nothing.
 */
using UnityEngine;

[System.Serializable]
public class SceneInit : MonoBehaviour
{
	public virtual  void  Start (){
	if(this.gameObject.name == "InitAlley"){
			GameObject.Find("CamPivot").transform.position = GameObject.Find("CamPos1").transform.position;
	}
	

}

}
