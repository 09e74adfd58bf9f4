/*
 * Checks room1's interactions on the scene that Program.BuildRoom1 builds. xUnit creates a new
 * class instance for each fact, so the constructor rebuilds the room before every test. Tests
 * click hotspots, choose answers and then read Control, Objects, State, time scale and object
 * placement back through Scene.
 */
using UnityEngine;
using Xunit;
using static Scene;

// room1's jobs, on the example's scene
public class Room1Tests {
	public Room1Tests() { Program.BuildRoom1(); }

	[Fact]
	public void HoverShowsTheCaptionAndLeavingClearsIt() {
		// Hovering shows the caption as a GUI box; hovering nothing resets it to a single space,
		// not an empty string.
		Engine.Hover(Find("WindowScene"));
		Frame();
		Assert.Equal("Window", C.mouseOverText);
		Assert.Contains("box: Window", Engine.gui);
		Engine.Hover(null);
		Frame();
		Assert.Equal(" ", C.mouseOverText);
	}

	[Fact]
	public void ClickShowsTextAndAnswersThatExecAndGoOn() {
		Click("peops");
		Assert.True(Shows("box: Two inspectors") && Shows("button: Talk to them") && Shows("button: Leave them be"));
		Choose("Talk to them");
		Assert.True(C.Frozen);
		Assert.True(Shows("box: Inspector: You are awake") && Shows("button: Leave me alone."));
		Choose("Nothing. Who am I?");
		Assert.True(Shows("box: Inspector: That is what") && Shows("button: Wait!"));
		Choose("Wait!");
		// Wait! closes the text and queues ExitRoom, yet Control stays frozen until CloseItem
		// runs, which also puts timeScale back to 1.
		Assert.False(O.ItemText);
		Assert.Equal("ExitRoom", A.currentAction);
		O.CloseItem();
		Assert.False(C.Frozen);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void InspectorsLeaveAtEachFire() {
		// ResetChat reopens the inspectors' first exchange, whose Leave me alone answer starts the
		// leaving cutscene.
		C.ResetChat();
		Frame();
		Choose("Leave me alone.");
		// The cutscene pauses time and brings Freeze to local z 2.85; each panel's picture is read
		// from _MainTex2 of material 1.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(2.85f, Local("Freeze").z);
		GameObject first = GameObject.FindGameObjectsWithTag("ChatPanel")[0];
		Assert.Equal("inspectorsleaving1", first.renderer.materials[1].GetTexture("_MainTex2").name);
		Engine.Run(0.6f);
		Near(Pos("CutsceneMiddle"), first.transform.position);
		// Each Engine.Fire advances the cutscene: the first brings a second panel while the first
		// moves on to CutsceneAway, and the second ends it.
		Engine.Fire();
		Engine.Run(0.6f);
		GameObject second = GameObject.FindGameObjectsWithTag("ChatPanel")[1];
		Assert.Equal("inspectorsleaving2", second.renderer.materials[1].GetTexture("_MainTex2").name);
		Near(Pos("CutsceneAway"), first.transform.position);
		Engine.Fire();
		Frame();
		// The first panel is asserted gone through its boolean conversion, and Freeze and
		// ChatStrip are parked at z 50.
		Assert.False(first);
		Assert.Equal(1, Time.timeScale);
		Assert.False(C.Frozen);
		Assert.Equal(50, Local("Freeze").z);
		Assert.Equal(50, Local("ChatStrip").z);
	}

	[Fact]
	public void WindowLooksOutOpensAndLeads() {
		Click("WindowScene");
		Choose("Look out");
		Near(Pos("Loc_Window"), Pos("CamPivot"));
		Assert.True(C.cornerBack);
		// After 42 s the passing drone is at wdwp2 with a yaw of 270.
		Engine.Run(42, 0.1f);
		Near(Pos("wdwp2"), Pos("Drone3D"));
		Assert.Equal(270, Find("Drone3D").transform.eulerAngles.y, 3);
		Choose("backto_room1");
		Near(new Vector3(0, 0, 0), Pos("CamPivot"));
		Assert.False(C.cornerBack);
		// Opening the window swaps its texture, plays its sound and disables the handle's
		// collider, so the handle cannot be clicked again.
		Click("WindowHandle");
		Choose("Open the window");
		Assert.Equal("win1open", Tex("WindowCloseUp"));
		Assert.True(Get<AudioSource>("WindowScene").isPlaying);
		Assert.False(Find("WindowHandle").collider.enabled);
		Click("ExitWindow");
		Choose("Climb out");
		Assert.Equal("fireescape1", Application.loadedLevelName);
	}

	[Fact]
	public void RadioIsSwitchedOnTunedAndHeard() {
		Click("radiohotspot");
		Choose("Switch it on");
		Assert.Equal("room1radioon", Tex("Room1_1"));
		// Switching on removes radiohotspot; clicks then go to radioon, whose Listen answer is
		// hidden until tuned.
		Assert.Null(Find("radiohotspot"));
		Click("radioon");
		Assert.False(Shows("button: Listen"));
		Choose("Turn the dials");
		Near(Pos("Radioclose"), Pos("CamPivot"));
		// Four knob1 clicks and five knob2 clicks show 905 and leave knob1 at 72 degrees.
		for (int i = 0; i < 4; i++) Click("knob1");
		for (int i = 0; i < 5; i++) Click("knob2");
		Assert.Equal("905", Get<TextMesh>("RadioDisplay").text);
		Assert.Equal(72, Find("knob1").transform.eulerAngles.z);
		// radioTuned is cleared first so the check after the button click proves that the button,
		// not the knobs, sets it.
		S.setFlag("radioTuned", false);
		Click("radiobutton");
		Assert.True(S.getFlag("radioTuned"));
		Choose("backto_room1");
		Click("radioon");
		Choose("Listen");
		Assert.True(S.getFlag("messageSeen"));
		Assert.False(Find("radioon").collider.enabled);
		Assert.False(C.cornerBack);
		// 10.1 s after listening, the pivot has moved to x 154.9659 and the corner back button is
		// on again.
		Engine.Run(10.1f);
		Assert.Equal(154.9659f, Pos("CamPivot").x, 3);
		Assert.True(C.cornerBack);
	}

	[Fact]
	public void EscapeSaysThanksAndGoesToTheMenu() {
		// Rainsound and MusicTracks are added, and time is paused, so that Escape's removing them
		// and restoring timeScale can be observed.
		Engine.Add("Rainsound");
		Engine.Add("MusicTracks");
		Time.timeScale = 0;
		Engine.Key("Escape");
		Frame();
		Assert.Null(Find("Rainsound"));
		Assert.Null(Find("MusicTracks"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("menu", Application.loadedLevelName);
		// OpenIgg records the URL it opens and then quits.
		A.OpenIgg();
		Assert.Equal("http://www.campaign.example/projects/adventure-game", Application.openedURL);
		Assert.True(Application.quitCalled);
	}
}
