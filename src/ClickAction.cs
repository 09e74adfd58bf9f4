/*
 * On click, sends the message named by Action to the Actions component found in Start.
 */
using UnityEngine;

[System.Serializable]
public class ClickAction : MonoBehaviour {
	public Actions actions;
	
	public string Action;
	
	
	virtual public void  Start (){
		actions = (Actions)GameObject.Find("Actions").GetComponent( typeof(Actions) );
	}
	virtual public void  OnMouseUpAsButton (){
		actions.SendMessage(Action);
	}
}
