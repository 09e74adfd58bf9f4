/*
 * Keeps the room's shared view state (a frozen flag, hover text and the story node where the
 * current conversation starts) and draws a corner back button while cornerBack is set. Start must
 * run first: it finds the Actions and Objects components and saves the camera pivot's position,
 * which ResetChat and the back button use.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Control : MonoBehaviour {
	
	public bool Frozen = false;
	public string mouseOverText = " ";
	public bool cornerBack = false;
	public string BackFunction; //Actions method of the back button, none for the main view
	public string BackImage;
	public string Conversation; //story node where the current conversation starts, initialized via inspector
	public Actions actions;
	public Objects objects;
	public Vector3 mainView;
	
	public virtual void  Start (){
		actions = (Actions)GameObject.Find("Actions").GetComponent(typeof(Actions));
		objects = (Objects)GameObject.Find("Objects").GetComponent(typeof(Objects));
		if(GameObject.Find("CamPivot"))mainView = GameObject.Find("CamPivot").transform.position;
	}
	
	public virtual void  LoadNewConversation ( string name  ){
		Conversation = name;
	}
	
	public virtual void  ResetChat (){
		Frozen = true;
		objects.SetItemClicked(objects.ChatOrigin);
		objects.Examine(Conversation);
	}
	
	public virtual void  SpawnChatWin (){
		ResetChat();
	}
	
	public virtual void  AlterChat1 (){
		var model = GameObject.Find("AndroidChat").transform.localPosition;
		model.y = -15;
		GameObject.Find("AndroidChat").transform.localPosition = model;
	}
	
	public virtual void  OnGUI (){
		if(cornerBack){
			GUILayout.BeginArea(new Rect(10, 10, 100, 100));
			if(GUILayout.Button((Texture)Resources.Load(BackImage))){
				cornerBack = false;
				// An empty BackFunction, the main view, puts the camera pivot back at the position
				// saved in Start; otherwise the named Actions method handles going back.
				if(BackFunction.Length > 0)actions.SendMessage(BackFunction);
				else GameObject.Find("CamPivot").transform.position = mainView;
			}
			GUILayout.EndArea();
		}
	}
}
