using UnityEngine;

[System.Serializable]
public class Cheats : MonoBehaviour {
	
	virtual public void  Update (){
	      //Little nicety for level testing. Move the player to different camera positions by 
	      //pressing keys. Note it just moves your floaty bubble sphere point, not the actual avatar. 
              if(Input.GetKeyUp("1"))
                    GameObject.Find("CamPivot").transform.position= GameObject.Find("CamPos1").transform.position;           
              // Key 2 uses CamPos3. Both keys act on release and need CamPivot in the scene.
              if(Input.GetKeyUp("2"))
                    GameObject.Find("CamPivot").transform.position= GameObject.Find("CamPos3").transform.position;
	}
}
