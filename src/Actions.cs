/*
 * Scripts the game's reactions to clicks across several levels: menu navigation, the room-one exit
 * cutscene, the window and radio puzzles, fire-escape and apartment moves, the roof drone and the
 * alley camera. Methods edit scene objects found by name, send CloseItem, Examine, Substitute or
 * SetItemClicked to the Objects object, or hand conversations to Control. Some methods are reached
 * by name rather than called directly: Update sends currentAction on a Fire1 press, and iTween
 * oncomplete callbacks invoke LeaveRoomDrone2 and BackToRoomOn. Story progress lives in this
 * component's flags, and Freeze and UnFreeze share a pause state through control.Frozen and
 * Time.timeScale.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Actions : MonoBehaviour {
	
	/// <summary>
	/// Looked up in Start from the object named "Control"; it receives conversations, the
	/// back-corner switch, the back callback name and the frozen flag.
	/// </summary>
	public Control control;
	public GameObject SmallPanel;
	/// <summary>
	/// Resolved in Start to the object named "Objects"; every item message in this class is sent to
	/// it.
	/// </summary>
	public GameObject objects;
	/// <summary>
	/// Stays null in levels without a State object, so code that reads it must check first, as
	/// ExitFE1 does.
	/// </summary>
	public State state;
	/// <summary>
	/// Step counter for ExitRoom: at 0 and 1 a new scroll is shown, and at 2 the cutscene ends.
	/// </summary>
	public int seq = 0;
	/// <summary>
	/// Name of a method on this object that Update invokes on the next Fire1 press; a string of
	/// length 0 or 1 disables it.
	/// </summary>
	public string currentAction = "";
	public bool windowOpen = false;
	/// <summary>
	/// Set by LookWindow, so the window drone animation plays only on the first look.
	/// </summary>
	public bool DronePassed = false;
	public bool clothwrap = false;
	/// <summary>
	/// Set after the first ExitFE1 call, so the clothes substitution is sent only once.
	/// </summary>
	public bool triedtoCross = false;
	public bool EnteredApt2 = false;
	/// <summary>
	/// Set on the first GoUpToRoof, not by TalkWithDrone; TalkWith59 branches on it.
	/// </summary>
	public bool talkedToDrone = false;
	public bool talkedWith59 = false;
	/// <summary>
	/// Once true, TalkWith59 returns immediately.
	/// </summary>
	public bool haveTool = false;
	
	public virtual void  Start (){
		// GameObject.Find returns null for a missing name, so a level without a "Control" object
		// makes this line throw.
		control = (Control)GameObject.Find("Control").GetComponent(typeof(Control));
		objects = GameObject.Find("Objects");
		if(GameObject.Find("State"))state = (State)GameObject.Find("State").GetComponent(typeof(State));//not present in every level
	}
	
	
	
	
	//main menu buttons -----------------------------------------------------------------------------
	
	public virtual IEnumerator  LoadIntro (){
		// Fades the camera overlay to full and the music to zero, then loads the intro after five
		// seconds; the music finishes fading one second before the picture does.
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(1.0f, 5.0f);
		iTween.AudioTo(GameObject.Find("Music"), iTween.Hash("volume", 0f, "time", 4.0f));
		yield return new WaitForSeconds(5);
		Application.LoadLevel("intro");
	}
	
	public virtual void  ExitDesktop (){
		Application.Quit();
	}
	
	public virtual void  StartGame (){
		Application.LoadLevel("room1");
	}
	
	
	
	//room 1 dialogue buttons ----------------------------------------------------------------------
	
	public virtual void  TalkWithInspectors (){
		control.ResetChat();
	}
	
	public virtual void  ExitRoom (){
		// Scroll textures for the first and second call, indexed by seq.
		string[] conversations = new string[]{"inspectorsleaving1", "inspectorsleaving2"};
		var origin = GameObject.Find("CutsceneOrigin");
		var middle = GameObject.Find("CutsceneMiddle");
		var away = GameObject.Find("CutsceneAway");
		
		// Freeze sets Time.timeScale to 0, which is why the panel tweens below pass
		// ignoretimescale.
		Freeze();
		
		//move cam back
		var camModel = GameObject.Find("peops").transform.position;
		camModel.z = 50;
		GameObject.Find("peops").transform.position = camModel;
		
		var model = GameObject.Find("peep1").transform.position;
		model.z = 50;
		GameObject.Find("peep1").transform.position = model;
		model = GameObject.Find("peep2").transform.position;
		model.z = 50;
		GameObject.Find("peep2").transform.position = model;	
		model = GameObject.Find("ChatStrip").transform.localPosition;
		model.z = 1.7f;	
		GameObject.Find("ChatStrip").transform.localPosition = model;
		
		//show scroll if open
		if(seq < 2){
			GameObject talkManager = null;
			// Spawns the scroll at CutsceneOrigin and parents it to the main camera so it follows
			// the view, then loads conversations[seq] into the second material's _MainTex2 slot.
			talkManager = (GameObject)Instantiate(SmallPanel, origin.transform.position, origin.transform.rotation);
			talkManager.transform.parent = Camera.mainCamera.transform;
			var rot = talkManager.transform.localRotation;
			rot.y = 180;
			talkManager.transform.localRotation = rot;
			talkManager.renderer.materials[1].SetTexture("_MainTex2", (Texture)Resources.Load(conversations[seq]));
		}
		
		
		//move talk panel to exit and destroy if not last sequence.
		//move chat camera back
		GameObject[] chatPanels = null;
		// Each call advances every object tagged ChatPanel by one step: state 1 slides it to
		// CutsceneMiddle, state 2 slides it to CutsceneAway, and state 3 destroys it. Each slide
		// takes half a second.
		chatPanels = GameObject.FindGameObjectsWithTag("ChatPanel");
		for (var i=0; i<chatPanels.Length;i++) {
			((ChatPanelProperties)chatPanels[i].GetComponent(typeof(ChatPanelProperties))).state =((ChatPanelProperties)chatPanels[i].GetComponent(typeof(ChatPanelProperties))).state + 1;
			if(((ChatPanelProperties)chatPanels[i].GetComponent(typeof(ChatPanelProperties))).state == 1){
				iTween.MoveTo(chatPanels[i],iTween.Hash("position",
			                               middle.transform.position,
			                               "time", 0.5f, 
			                               "islocal",false,
			                               "ignoretimescale", true));
			}
			if(((ChatPanelProperties)chatPanels[i].GetComponent(typeof(ChatPanelProperties))).state == 2){
				iTween.MoveTo(chatPanels[i],iTween.Hash("position", away.transform.position,
			                               "time", 0.5f, 
			                               "islocal",false,
			                               "ignoretimescale", true));
			}
			if(((ChatPanelProperties)chatPanels[i].GetComponent(typeof(ChatPanelProperties))).state == 3){
				Destroy(chatPanels[i]);
			}
		}
		
		
		//check if last sequence has been reached, leave room if so
		if(seq == 2){
			currentAction = "";
			seq = 0;
			//chat view
			model = GameObject.Find("ChatStrip").transform.localPosition;
			model.z = 50;	
			GameObject.Find("ChatStrip").transform.localPosition = model;
			UnFreeze();
		}
		else{
			// Re-arms Update so the next Fire1 press calls ExitRoom again and moves the sequence
			// forward.
			currentAction = "ExitRoom";//not done with all sequences, reset the button (which originally call this function)
		}
		seq++;//add to next sequence
	}
	
	
	
	
	//room 1 window buttons ------------------------------------------------------------------------
	
	public virtual void  OpenWindow (){
		// Opening the window swaps the close-up texture and plays the scene sound. It also lowers
		// the handle and disables the handle's collider so it can't be clicked again, then enables
		// the ExitWindow collider.
		GameObject.Find("WindowCloseUp").renderer.material.SetTexture("_MainTex", (Texture2D)Resources.Load("win1open"));
		objects.SendMessage("CloseItem");//make sure current items are closed!
		GameObject.Find("WindowScene").audio.Play();
		var model = GameObject.Find("WindowHandle").transform.localPosition;
		model.y = -6.572228f;
		GameObject.Find("WindowHandle").transform.localPosition = model;
		GameObject.Find("WindowHandle").transform.collider.enabled = false;
		GameObject.Find("ExitWindow").transform.collider.enabled = true;
		// Lets LookWindow replay the window sound on later looks.
		windowOpen = true;
	}
	
	public virtual void  ExitWindow1 (){
		Application.LoadLevel("fireescape1");
	}
	
	public virtual void  RadioButtonGo (){
		// state is used here without a null check, so this method needs a level that contains a
		// State object.
		state.setFlag("messageSeen",true);
		objects.SendMessage("CloseItem");
		
		var model = GameObject.Find("RadioDisplay").transform.position;
		model.z = 20;
		GameObject.Find("RadioDisplay").transform.position = model;
		iTween.MoveTo(GameObject.Find("radiomessage"), iTween.Hash("z", 0.2270617f, "islocal",true,"time", 5));
		// The back corner is off for the ten-second camera move; the oncomplete callback
		// BackToRoomOn turns it back on.
		control.cornerBack = false;
		
		//cam down the hatch
		iTween.MoveTo(GameObject.Find("CamPivot"),iTween.Hash("x",154.9659f,
		"time", 10,
		"oncomplete", "BackToRoomOn",
		"oncompletetarget", gameObject));
		
		//remove hotspot
		GameObject.Find("radioon").renderer.collider.enabled = false;
	}
	
	public virtual void  BackToRoomOn (){
		control.cornerBack = true;
	}
	
	public virtual void  LookWindow (){
		GameObject.Find("CamPivot").transform.position = GameObject.Find("Loc_Window").transform.position;
		// The drone's Anim1 plays only on the first look, because DronePassed is set right after.
		if(!DronePassed)GameObject.Find("Drone3D").GetComponent("AnimateWindowDrone").SendMessage("Anim1");
		if(windowOpen)GameObject.Find("WindowScene").audio.Play();
		DronePassed = true;
		control.cornerBack = true;
	}
	
	
	
	
	
	
	
	

	
	
	
	//radio buttons----------------------------------------------------------------------
	
	
	public virtual void  SwitchOnRadio (){
		//change room texture
		GameObject.Find("Room1_1").renderer.material.SetTexture("_MainTex", (Texture2D)Resources.Load("room1radioon"));
		//punch new hole for radio
		GameObject.Find("radiopower").active = false;
		// Together with the line above, this deactivates the power and hotspot objects, and the
		// radioon collider is enabled. RadioButtonGo disables that collider again once the message
		// has played.
		GameObject.Find("radiohotspot").active = false;
		GameObject.Find("radioon").renderer.collider.enabled = true;
		//close radio
		objects.SendMessage("CloseItem");
	}
	
	public virtual void  InspectRadio (){
		
		 GameObject.Find("CamPivot").transform.position = GameObject.Find("Radioclose").transform.position;
		 objects.SendMessage("CloseItem");
		 control.cornerBack = true;

	}
	
	
	
	
	//room 1 android buttons -----------------------------------------------------------------------
	public virtual void  LeaveRoomDrone (){
		var balldrone = GameObject.Find("balldrone");
		// The spin runs ten seconds but the move only four; when the move ends, iTween calls
		// LeaveRoomDrone2 on this object while the spin continues.
		iTween.RotateTo(balldrone, iTween.Hash("rotation",new Vector3(-90,0,-1500), "time", 10));
		iTween.MoveTo(balldrone, iTween.Hash("position",new Vector3(-2.726972f,0.7452119f,3.962013f), "time", 4, "oncomplete", "LeaveRoomDrone2", "easeType","linear","oncompletetarget", gameObject));
	}
	
	public virtual void  LeaveRoomDrone2 (){
		// Marks droidaccostcorner as the clicked item, brings the droidaccost panel to z 1.8 and
		// opens it with Examine; DroneAccostAway later pushes it to z -15.
		objects.SendMessage("SetItemClicked", GameObject.Find("droidaccostcorner"));
		var model = GameObject.Find("droidaccost").transform.localPosition;
		model.z = 1.8f;
		GameObject.Find("droidaccost").transform.localPosition = model;
		objects.SendMessage("Examine", "droidaccost");
	}
	
	
	public virtual void  DroneAccostAway (){
		var model = GameObject.Find("droidaccost").transform.localPosition;
		model.z = -15;
		GameObject.Find("droidaccost").transform.localPosition = model;
		objects.SendMessage("CloseItem");
		var balldrone = GameObject.Find("balldrone");
		// The drone drifts over eighteen seconds to a point with the same y and z as its first
		// move and a more negative x.
		iTween.MoveTo(balldrone, iTween.Hash("position",new Vector3(-6.602058f,0.7452119f,3.962013f), "time", 18));
	}
	
	public virtual void  WindowGoInside (){
		objects.SendMessage("Examine", "fe1windowb");
	}
	
	
	
	
	public virtual void  Update (){
		// Fire1 runs the stored action only while currentAction holds a name; a name with no
		// matching method makes SendMessage log its missing-receiver error.
		if (Input.GetButtonDown("Fire1")) {
			if(currentAction.Length > 1){
				gameObject.SendMessage(currentAction);			
			}
		}
		// Escape always returns to the menu through ThanksBye.
		if (Input.GetKeyUp(KeyCode.Escape)) {
			ThanksBye();
		}
	}
	
	//fire escape 1 exit button.
	
	public virtual void  ExitFE1 (){
		// A clothwrap flag stored in State overrides the local field; without State, the field
		// keeps its own value.
		if(state && state.hasFlag("clothwrap"))clothwrap = state.getFlag("clothwrap");
		if(!clothwrap){
			objects.SendMessage("Examine", "fe1clotheslinec");
			// Only the first failed crossing sends the Substitute message for the clothes pair;
			// later attempts just re-examine the clothesline.
			if(!triedtoCross){
				objects.SendMessage("Substitute", "fe1clothes1b|fe1clothes1");
			}
		}
		else{
			Application.LoadLevel("fireescape2");
		}
		triedtoCross = true;
	}

	
	
	
	//hatch buttons
	public virtual void  Hatch2GoDown (){
		((CameraTilt)GameObject.Find("Main Camera").GetComponent(typeof(CameraTilt))).VerticalDivider = 200;
		// The back corner is disabled on the lower fire escape, and the rain is set to full volume
		// if a Rainsound object exists.
		control.cornerBack = false;
		GameObject.Find("CamPivot").transform.position = GameObject.Find("PosFE2").transform.position;
		objects.SendMessage("CloseItem");
		if(GameObject.Find("Rainsound"))GameObject.Find("Rainsound").audio.volume = 1.0f;
	}
	public virtual void  Hatch3GoDown (){
		((CameraTilt)GameObject.Find("Main Camera").GetComponent(typeof(CameraTilt))).VerticalDivider = 200;//fire esc 3
		objects.SendMessage("Examine", "fe3hatchb");
	}
	
	//ladder buttons
	public virtual void  GoUpstairs (){
		((CameraTilt)GameObject.Find("Main Camera").GetComponent(typeof(CameraTilt))).VerticalDivider = 200;
		GameObject.Find("CamPivot").transform.position = GameObject.Find("PosFE1").transform.position;
		objects.SendMessage("CloseItem");
	}
	
	//outside apartment 2 buttons
	public virtual void  EnterApartment2 (){
		if(GameObject.Find("MusicTracks"))GameObject.Find("MusicTracks").GetComponent("MusicManager").SendMessage("PlayTrack1");
		((CameraTilt)GameObject.Find("Main Camera").GetComponent(typeof(CameraTilt))).VerticalDivider = 200;
		// The back corner now calls ExitRoom2 and shows the backto_outside1 image. Rain drops to
		// 0.2 indoors, and ExitRoom2 restores it to 1.0.
		control.BackFunction ="ExitRoom2";
		control.BackImage = "backto_outside1";
		control.cornerBack = true;
		GameObject.Find("CamPivot").transform.position = GameObject.Find("PosFE4").transform.position;
		objects.SendMessage("CloseItem");
		// The open-window texture swap happens only on the first entry.
		if(!EnteredApt2){
			EnteredApt2 = true;
			GameObject.Find("fe3_3").renderer.material.SetTexture("_MainTex", (Texture)Resources.Load("fire_escape3_3winopen"));
		}
		GameObject.Find("Rainsound").audio.volume = 0.2f;
	}
	
	public virtual void  ExitRoom2 (){
		GameObject.Find("CamPivot").transform.position = GameObject.Find("PosFE2").transform.position;
		GameObject.Find("Rainsound").audio.volume = 1.0f;
		objects.SendMessage("CloseItem");
	}
	
	public virtual void  GoUpToRoof (){
		((CameraTilt)GameObject.Find("Main Camera").GetComponent(typeof(CameraTilt))).VerticalDiv = 8;
		GameObject.Find("CamPivot").transform.position = GameObject.Find("PosFE3").transform.position;
		objects.SendMessage("CloseItem");//make sure current items are closed!	
		// The roof drone's Go coroutine runs only on the first roof visit, and that visit also
		// sets talkedToDrone, which unlocks the later branches of TalkWith59.
		if(!talkedToDrone)StartCoroutine(((AnimateRoofDrone)GameObject.Find("roofdrone").GetComponent(typeof(AnimateRoofDrone))).Go());
		talkedToDrone = true;
	}
	
	public virtual void  TryOpenWindow (){
		objects.SendMessage("Examine", "fe2windowb");
	}
	
	public virtual void  TalkWith59 (){
		if(haveTool)return;//don't go if already talked to dome and got tool.
		
		// Block order matters: the tool branch is tested before the first-conversation branch, so
		// the call that first sets talkedWith59 cannot also fall into the tool branch. Trace after
		// a roof visit: the first call loads "Android" and calls AlterChat1, the second loads
		// "AndroidTool", sets haveTool and substitutes roofdronebits, and the third returns at
		// once.
		if(talkedWith59 && talkedToDrone){
			control.cornerBack = false;
			control.LoadNewConversation("AndroidTool");
			objects.SendMessage("CloseItem");//make sure current items are closed!
			control.ResetChat();
			haveTool = true;
			objects.SendMessage("Substitute", "roofdronebitsb|roofdronebits");//Now the tool can be used on the drone.
		}
		if(!talkedWith59 && talkedToDrone){
			talkedWith59 = true;//next time just show conversation
			control.cornerBack = false;
			control.LoadNewConversation("Android");
			var model = GameObject.Find("room2domehead").transform.localPosition;
			model.z = 20;
			GameObject.Find("room2domehead").transform.localPosition = model;
			model = GameObject.Find("CouchDome").transform.localPosition;
			model.z = 20;
			GameObject.Find("CouchDome").transform.localPosition = model;	
			objects.SendMessage("CloseItem");
			control.ResetChat();
			control.AlterChat1();//move char down
		}
		// Before any roof visit, every call replays "Android" without AlterChat1. The closing
		// assignment still sets talkedWith59, so after a later roof visit the next call goes
		// straight to the tool branch.
		if(!talkedWith59 && !talkedToDrone){
			control.cornerBack = false;
			control.LoadNewConversation("Android");
			var model = GameObject.Find("room2domehead").transform.localPosition;
			model.z = 20;
			GameObject.Find("room2domehead").transform.localPosition = model;
			model = GameObject.Find("CouchDome").transform.localPosition;
			model.z = 20;
			GameObject.Find("CouchDome").transform.localPosition = model;	
			objects.SendMessage("CloseItem");
			control.ResetChat();
		}
		talkedWith59 = true;
	}
	
	public virtual void  Reveal59 (){
		var model = GameObject.Find("AndroidChat").transform.localPosition;
		model.y = 2.627136f;
		GameObject.Find("AndroidChat").transform.localPosition = model;
	}
	
	public virtual void  TalkWithDrone (){
		control.cornerBack = false;
		control.LoadNewConversation("RoofDroid");
		objects.SendMessage("CloseItem");//make sure current items are closed!
		control.ResetChat();
	}
	
	public virtual void  EnablePipe (){
		var model = GameObject.Find("roofpipe").transform.position;
		model.z = 30.03183f;
		GameObject.Find("roofpipe").transform.position = model;
	}
	
	public virtual void  SmashDrone (){
		// SmashDrone, SmashDroneB and SmashDroneC form a chain. The first opens droidsmash, moves
		// roofdrone to z 15 and swaps the rooftop texture, the second opens droidsmashb, and the
		// third closes both.
		objects.SendMessage("SetItemClicked", GameObject.Find("smashcorner"));
		var model = GameObject.Find("droidsmash").transform.localPosition;
		model.z = 1.29f;
		GameObject.Find("droidsmash").transform.localPosition = model;
		objects.SendMessage("Examine", "droidsmash");
		model = GameObject.Find("roofdrone").transform.localPosition;
		model.z = 15;
		GameObject.Find("roofdrone").transform.localPosition = model;	
		GameObject.Find("rooffg").renderer.material.SetTexture("_MainTex", (Texture)Resources.Load("rooftop_3smash"));
	}
	
	public virtual void  SmashDroneB (){
		objects.SendMessage("SetItemClicked", GameObject.Find("smashcornerb"));
		var model = GameObject.Find("droidsmashb").transform.localPosition;
		model.z = 1.23f;
		GameObject.Find("droidsmashb").transform.localPosition = model;
		objects.SendMessage("Examine", "droidsmashb");
	}
	
	public virtual void  SmashDroneC (){
		// Pushes both smash panels and the pipe to z -15, then sets five roof scenery pieces to
		// the same y, -0.2789266, before starting track 2 and closing items.
		var model = GameObject.Find("droidsmash").transform.localPosition;
		model.z = -15;
		GameObject.Find("droidsmash").transform.localPosition = model;
		
		model = GameObject.Find("droidsmashb").transform.localPosition;
		model.z = -15;
		GameObject.Find("droidsmashb").transform.localPosition = model;
		
		model = GameObject.Find("roofpipe").transform.localPosition;
		model.z = -15;
		GameObject.Find("roofpipe").transform.localPosition = model;
		
		model = GameObject.Find("roofcity").transform.localPosition;
		model.y = -0.2789266f;
		GameObject.Find("roofcity").transform.localPosition = model;
		
		model = GameObject.Find("roofdoor").transform.localPosition;
		model.y = -0.2789266f;
		GameObject.Find("roofdoor").transform.localPosition = model;
		
		model = GameObject.Find("roofdronebits").transform.localPosition;
		model.y = -0.2789266f;
		GameObject.Find("roofdronebits").transform.localPosition = model;
		
		model = GameObject.Find("roofladder").transform.localPosition;
		model.y = -0.2789266f;
		GameObject.Find("roofladder").transform.localPosition = model;
		
		model = GameObject.Find("roofpipes").transform.localPosition;
		model.y = -0.2789266f;
		GameObject.Find("roofpipes").transform.localPosition = model;
		
		if(GameObject.Find("MusicTracks"))GameObject.Find("MusicTracks").GetComponent("MusicManager").SendMessage("PlayTrack2");
		objects.SendMessage("CloseItem");
	}
	
	public virtual void  HackDrone (){
		// HackDrone and HackDrone2 follow the same steps: mark a corner object as clicked, close
		// open items, bring the panel forward and Examine it. HackDrone3 then leaves for the alley
		// level.
		objects.SendMessage("SetItemClicked", GameObject.Find("float1corner"));
		objects.SendMessage("CloseItem");//make sure current items are closed!
		var model = GameObject.Find("float1").transform.localPosition;
		model.z = 1.29f;
		GameObject.Find("float1").transform.localPosition = model;
		objects.SendMessage("Examine", "float1");
	}
	
	public virtual void  HackDrone2 (){
		objects.SendMessage("SetItemClicked", GameObject.Find("float2corner"));
		objects.SendMessage("CloseItem");//make sure current items are closed!
		var model = GameObject.Find("float2").transform.localPosition;
		model.z = 1.23f;
		GameObject.Find("float2").transform.localPosition = model;
		objects.SendMessage("Examine", "float2");
	}
	
	public virtual void  HackDrone3 (){
		Application.LoadLevel("alleydemo");
	}
	
	public virtual void  TalkWithShopkeeper (){
		control.cornerBack = false;
		control.LoadNewConversation("TempGartley");
		objects.SendMessage("CloseItem");//make sure current items are closed!
		control.ResetChat();
	}
	
	public virtual void  TalkWithDummy (){
		control.cornerBack = false;
		control.LoadNewConversation("dummy");
		objects.SendMessage("CloseItem");//make sure current items are closed!
		control.ResetChat();
	}

	
	public virtual void  InitBumConvo (){
		control.LoadNewConversation("BumConvo");
		control.ResetChat();
	}
	
	public virtual void  VisitGartley (){
		if(GameObject.Find("MusicTracks"))GameObject.Find("MusicTracks").GetComponent("MusicManager").SendMessage("PlayTrack1");
		// Each alley view sets the camera's local z and then moves CamPivot to a marker;
		// VisitGartley and BackToAlley share the depth -4.587414.
		setCameraZ(-4.587414f);
		MoveCam("CamPos3");
	}
	public virtual void  LookAtCops (){
		setCameraZ(6.306618f);
		// BackFunction is set before EnableBack, so the back corner calls BackToAlley as soon as
		// it is shown.
		control.BackFunction = "BackToAlley";
		MoveCam("CamPos2");
		EnableBack();
	}
	
	
	public virtual void  BackToAlley (){
		setCameraZ(-4.587414f);
		MoveCam("CamPos1");
	}
	
	
	public virtual void  GrabHat (){
		// Both hat objects are moved to z 100.
		var model = GameObject.Find("alleyhat").transform.position;
		model.z = 100;
		GameObject.Find("alleyhat").transform.position = model;
		var hatModel = GameObject.Find("hat").transform.position;
		hatModel.z = 100;
		GameObject.Find("hat").transform.position = hatModel;
	}
	
	
	//helper functions--------------------------------------------------------------
	
	public virtual void  setCameraZ ( float z  ){
		// Changes only the z of the main camera's local position; x and y keep their values.
		var pos = Camera.main.transform.localPosition;
		pos.z = z;
		Camera.main.transform.localPosition = pos;
	}
	
	
	public virtual void  OpenIgg (){
		// Opens an external page in the default browser and then quits the application.
		Application.OpenURL("http://www.campaign.example/projects/adventure-game");
		Application.Quit();
	} 
	
	public virtual void  ThanksBye (){
		// Time.timeScale is global and survives scene loads, so it is reset to 1 before the menu
		// loads; otherwise a Freeze still in effect would leave the menu paused.
		Time.timeScale = 1;
		if(GameObject.Find("Rainsound"))Destroy(GameObject.Find("Rainsound"));
		if(GameObject.Find("MusicTracks"))Destroy(GameObject.Find("MusicTracks"));
		Time.timeScale = 1;
		Application.LoadLevel("menu");
	}
	
	public virtual void  EnableBack (){
		control.cornerBack = true;
	}
	
	//freeze / unfreeze--------------------------------------------------------------
	public virtual void  Freeze (){
		// Brings the Freeze overlay to z 2.85 and stops scaled time, which halts WaitForSeconds
		// and any tweens that do not ignore time scale.
		control.Frozen = true;//Change the state, other scripts can now find this state out
		var pos = GameObject.Find("Freeze").transform.localPosition;
		pos.z = 2.85f;
		GameObject.Find("Freeze").transform.localPosition = pos;
		Time.timeScale = 0;
	}
	
	public virtual void  UnFreeze (){
		// Reverses Freeze by moving the overlay back to z 50 and restoring a time scale of 1;
		// ExitRoom calls this only on its final step.
		control.Frozen = false;//Change the state
		var pos2 = GameObject.Find("Freeze").transform.localPosition;
		pos2.z = 50;
		GameObject.Find("Freeze").transform.localPosition = pos2;
		Time.timeScale = 1;
	}
	
	public virtual void  MoveCam ( string objectName  ){
		// Teleports CamPivot to the named marker's world position; a name with no match makes Find
		// return null, and this line throws.
		GameObject.Find("CamPivot").transform.position = GameObject.Find(objectName).transform.position;
	}
}
