/*
 * Handles clicks on a character: with ClickType 1, a click asks the shared Control to open a chat
 * window. StartChat brings the Freeze plane and ChatStrip forward, resets comicpanel2 and tweens
 * it toward the view, and puts Tex on that panel's second material. Last, it sets Control.Frozen
 * and the ChatText flag.
 */
using System;
using UnityEngine;


[System.Serializable]
public class CharClick : MonoBehaviour {
	
	public int ClickType;
	
	public Control control ;

	public Texture2D Tex;

	//chat stuff
	public string stringToEdit = "Bla umsum dingus gadring plinky do plonky do deo da.";
	public bool ChatText;
	public GUIStyle ComicGUI;
	public Vector2 chatCorner;
	
        // Use this for initialization
        virtual public void  Start (){
		control = (Control)GameObject.Find("Control").GetComponent( typeof(Control) );
        }
       
        virtual public void  OnMouseUpAsButton (){
                // Any ClickType other than 1 makes a click do nothing.
                if(ClickType==1)
                	control.SpawnChatWin();
        }
        
        virtual public void StartChat(){
        	Vector3 myTargetPos = new Vector3(0.7759133f,0.09144154f,2.63239f);
        	//bring the freeze plane forward
        	Vector3 myFreezePos = GameObject.Find("Freeze").transform.localPosition;
        	// Only z changes here and on the ChatStrip below; x and y keep their current local
        	// values.
        	myFreezePos.z = 2.85f;
        	GameObject.Find("Freeze").transform.localPosition = myFreezePos;
   			 //reset the zpos of the panel
        	GameObject.Find("comicpanel2").transform.localPosition = new Vector3(-1.048206f,-6.743528f,2.63239f);
        	
        	//move the comic panel to a position nearer to us
     	   	iTween.MoveTo(GameObject.Find("comicpanel2"), iTween.Hash("position", myTargetPos, "time", .5f,
														"islocal", true));
		//  bring in the chat strip
		Vector3 myBackupPlanePos;
	   	myBackupPlanePos = GameObject.Find("ChatStrip").transform.localPosition;
	   	myBackupPlanePos.z = 2.663f;
	   	GameObject.Find("ChatStrip").transform.localPosition = myBackupPlanePos;
	   	//assign
	   	GameObject.Find("comicpanel2").renderer.materials[1].SetTexture("_MainTex2",Tex);
	 
	     	// control is found in Start, so StartChat relies on Start having already run.
	     	control.Frozen=true;
		ChatText=true;
	
		}
       
     virtual public void  OnGUI (){
		
	}
}
