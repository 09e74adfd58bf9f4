/*
 * Clicking this object sends TalkWith59 to the Actions component that Start looked up by name.
 */
using UnityEngine;

[System.Serializable]
public class RoomDroidClick : MonoBehaviour
{
	public Actions actions;
	
	public virtual  void  Start (){

		actions = (Actions)GameObject.Find("Actions").GetComponent(typeof(Actions));

	}
	
	public virtual  void OnMouseUpAsButton (){
			
		actions.SendMessage("TalkWith59");
		
	}
}
