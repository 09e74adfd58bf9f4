// The start: builds room1 as its scene would and plays it from typed commands, one a line:
// hover NAME, click NAME, choose LABEL, key KEY, fire, wait SECONDS.
using System;
using UnityEngine;

public static class Program {

	// room1's objects, with the components and the inspector's values that its scripts use
	public static void BuildRoom1() {
		Engine.Clear();
		GameObject pivot = Engine.Add("CamPivot", typeof(SlightMouseLook));
		GameObject cam = Engine.Add("Main Camera", typeof(Camera), typeof(CameraTilt));
		cam.tag = "MainCamera";
		// The parent setter keeps world position, so the camera stays at the origin under the
		// pivot; Control.Start later saves the pivot's position as the main view.
		cam.transform.parent = pivot.transform;
		Control control = Engine.Add("Control", typeof(Control)).GetComponent<Control>();
		control.Conversation = "inspectors";
		control.BackImage = "backto_room1";
		// Made as a prefab, so Find and the tag search do not see it; copies keep its tag and both
		// materials, and Main reads the second material of each ChatPanel.
		GameObject panel = Engine.Prefab("SmallPanel", typeof(Renderer), typeof(ChatPanelProperties));
		panel.tag = "ChatPanel";
		panel.renderer.materials = new Material[] { new Material(), new Material() };
		Engine.Add("Actions", typeof(Actions)).GetComponent<Actions>().SmallPanel = panel;
		Objects objects = Engine.Add("Objects", typeof(Objects)).GetComponent<Objects>();
		objects.TwineTxt = (TextAsset)Resources.Load("story");
		objects.ChatOrigin = Engine.Add("ChatOrigin");
		objects.ChatMiddle = Engine.Add("ChatMiddle");
		Engine.Add("State", typeof(State));
		Engine.Add("InitScene", typeof(InitScene)).GetComponent<InitScene>().scene = "room1";
		foreach (string name in new string[] { "Freeze", "ChatStrip", "peops", "peep1", "peep2", "CutsceneOrigin", "CutsceneMiddle", "CutsceneAway",
				"WindowCloseUp", "Room1_1", "radiopower", "RadioDisplay", "radiomessage", "droidaccost", "droidaccostcorner", "wdwp1", "wdwp2" })
			Engine.Add(name, typeof(Renderer));
		Engine.Add("Loc_Window").transform.position = new Vector3(5, 0, 0);
		Engine.Add("Radioclose").transform.position = new Vector3(-3, 0, 1);
		GameObject.Find("CutsceneMiddle").transform.position = new Vector3(0, 0, 2);
		GameObject.Find("CutsceneAway").transform.position = new Vector3(0, 0, 40);
		GameObject.Find("wdwp1").transform.position = new Vector3(10, 2, 20);
		GameObject.Find("wdwp2").transform.position = new Vector3(-10, 2, 20);
		GameObject.Find("RadioDisplay").AddComponent<TextMesh>();
		foreach (string name in new string[] { "knob1", "knob2", "knob3" })
			Engine.Add(name, typeof(Collider), typeof(TwiddleKnob));
		Engine.Add("radiobutton", typeof(Collider), typeof(RadioButton));
		AnimateWindowDrone drone = Engine.Add("Drone3D", typeof(AnimateWindowDrone)).GetComponent<AnimateWindowDrone>();
		drone.Obj = drone.gameObject;
		drone.MovePath = new Transform[] { GameObject.Find("wdwp2").transform };
		foreach (string name in new string[] { "peops", "WindowScene", "WindowHandle", "ExitWindow", "radiohotspot", "radioon", "balldrone" }) {
			// Names already made above are reused rather than added twice, so peops gains a
			// collider and audio on its existing object.
			GameObject spot = GameObject.Find(name) ?? Engine.Add(name, typeof(Renderer));
			spot.tag = "HotSpot";
			spot.AddComponent<Collider>();
			spot.AddComponent<AudioSource>();
		}
		// Engine sends mouse events only through an enabled collider, so these two hotspots ignore
		// hover and click until a script enables them.
		GameObject.Find("ExitWindow").collider.enabled = false;
		GameObject.Find("radioon").collider.enabled = false;
		// One frame runs every Start, including those of components that Start methods add, before
		// the first command is read.
		Engine.Step(0.02f);
	}

	public static void Main() {
		BuildRoom1();
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Trim().Split(' ', 2);
			string arg = words.Length > 1 ? words[1] : "";
			GameObject go = GameObject.Find(arg);
			float seconds;
			if ((words[0] == "hover" || words[0] == "click") && !go) { Console.WriteLine("no object named " + arg); continue; }
			// Only labels drawn in the last frame's OnGUI pass are in Engine.gui, so a button can
			// be chosen only while it is on screen.
			if (words[0] == "choose" && !Engine.gui.Contains("button: " + arg)) { Console.WriteLine("no button " + arg); continue; }
			if (words[0] == "hover") Engine.Hover(go);
			else if (words[0] == "click") Engine.Click(go);
			else if (words[0] == "choose") Engine.Choose(arg);
			else if (words[0] == "key") Engine.Key(arg);
			else if (words[0] == "fire") Engine.Fire();
			else if (words[0] == "wait" && float.TryParse(arg, out seconds)) Engine.Run(seconds);
			else { Console.WriteLine("unknown command: " + line); continue; }
			// Two frames of 0.02 s: the first delivers the queued input, the second redraws, so
			// gui then shows the state after the command.
			Engine.Run(0.04f);
			foreach (string shown in Engine.gui) if (shown.Trim() != "box:") Console.WriteLine(shown);
			foreach (GameObject panel in GameObject.FindGameObjectsWithTag("ChatPanel"))
				Console.WriteLine("panel " + panel.renderer.materials[1].GetTexture("_MainTex2").name + " at " + panel.transform.position);
			foreach (string logged in Engine.log) Console.WriteLine("log: " + logged);
			// Cleared so each command prints only the messages logged while it ran.
			Engine.log.Clear();
			if (Application.loadedLevelName != null) Console.WriteLine("level loaded: " + Application.loadedLevelName);
			if (Application.openedURL != null) Console.WriteLine("URL opened: " + Application.openedURL);
			if (Application.quitCalled) Console.WriteLine("quit");
			// Reset so each is reported only for the command that set it.
			Application.loadedLevelName = Application.openedURL = null;
			Application.quitCalled = false;
		}
	}
}
