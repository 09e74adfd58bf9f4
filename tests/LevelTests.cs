/*
 * Drives each level after room1 through the Scene helpers. Every fact builds a fresh level with
 * Level and adds by hand the components that the level's objects need. It then advances time with
 * Engine.Run or Frame and calls Actions methods directly. Results are read back from positions,
 * textures, volumes, shown GUI text and the loaded level name. Many floats are compared exactly,
 * so the durations passed to Engine.Run are chosen just past the moment being checked; changing a
 * duration changes the asserted vectors.
 */
using UnityEngine;
using Xunit;
using static Scene;

// the jobs of the levels after room1, each on the objects that its scripts find
public class LevelTests {
	[Fact]
	public void BallDroneFliesAccostsAndLeaves() {
		// The drone object is its own drone target, so the script moves the object that carries
		// it.
		Level("balldrone", "droidaccost", "droidaccostcorner", "window");
		Find("balldrone").AddComponent<Anim_balldrone>().drone = Find("balldrone");
		// The 44.1 s and 18.1 s runs land the drone on two fixed points of its flight; the same
		// 0.1 argument is kept so the sampled positions stay reproducible.
		Engine.Run(44.1f, 0.1f);
		Near(new Vector3(-2.726972f, 0.7452119f, 3.962013f), Pos("balldrone"));
		Engine.Run(18.1f, 0.1f);
		Near(new Vector3(-6.602058f, 0.7452119f, 3.962013f), Pos("balldrone"));
		// Leaving the room brings droidaccost forward to local z 1.8 with the blocking text;
		// backing away sends it to z -15 and closes the item text.
		A.LeaveRoomDrone();
		Engine.Run(4.1f);
		Assert.Equal(1.8f, Local("droidaccost").z);
		Assert.True(Shows("box: The drone blocks your way"));
		Choose("Back away");
		Assert.Equal(-15, Local("droidaccost").z);
		Assert.False(O.ItemText);
		// After another 18.1 s the drone is at the same point as before the accost, so the
		// encounter does not disturb its flight.
		Engine.Run(18.1f, 0.1f);
		Near(new Vector3(-6.602058f, 0.7452119f, 3.962013f), Pos("balldrone"));
		A.WindowGoInside();
		Frame();
		Assert.True(Shows("box: The window is latched"));
	}

	[Fact]
	public void FireEscape1IsCrossedOnceTheClothIsWrapped() {
		// fe1clothes1 is tagged HotSpot before the first Frame, and SetItemClicked gives ExitFE1
		// an item to act from.
		Level("fe1clothes1");
		Find("fe1clothes1").tag = "HotSpot";
		Frame();
		O.SetItemClicked(Find("fe1clothes1"));
		A.ExitFE1();
		Frame();
		// Without the wrapped cloth the exit only shows the gap text and no level is loaded.
		Assert.True(Shows("box: The gap to the next landing"));
		Assert.Null(Application.loadedLevelName);
		Click("fe1clothes1");
		Assert.True(Shows("box: Among the washing"));
		Choose("Wrap the cloth around your hands");
		// Once the cloth is wrapped, ExitFE1 loads fireescape2 at once, with no frame needed.
		A.ExitFE1();
		Assert.Equal("fireescape2", Application.loadedLevelName);
	}

	[Fact]
	public void FireEscape2HatchesLaddersWindowsAndRoof() {
		Level("PosFE1", "PosFE2", "PosFE3", "Rainsound", "roofdrone", "wp");
		// PosFE1..3 sit at x = 1, 2 and 3, so each Near check proves which landing the pivot moved
		// to.
		for (int i = 1; i < 4; i++) Find("PosFE" + i).transform.position = new Vector3(i, 0, 0);
		Find("wp").transform.position = new Vector3(0, 5, 5);
		// The roof drone's path is the single waypoint wp at (0, 5, 5).
		Find("roofdrone").AddComponent<AnimateRoofDrone>().MovePath = new Transform[] { Find("wp").transform };
		Frame();
		CameraTilt tilt = Get<CameraTilt>("Main Camera");
		// Rain starts at 0.2 so the later reading of 1 shows that going down the hatch raised it.
		Get<AudioSource>("Rainsound").volume = 0.2f;
		O.SetItemClicked(Find("wp"));
		A.Hatch2GoDown();
		Near(Pos("PosFE2"), Pos("CamPivot"));
		Assert.Equal(1, Get<AudioSource>("Rainsound").volume);
		// VerticalDivider is zeroed first so the 200 read after Hatch3GoDown can only come from
		// that call; the roof later sets the separate field VerticalDiv to 8.
		tilt.VerticalDivider = 0;
		A.Hatch3GoDown();
		Frame();
		Assert.Equal(200, tilt.VerticalDivider);
		Assert.True(Shows("box: The hatch is rusted shut."));
		A.GoUpstairs();
		Near(Pos("PosFE1"), Pos("CamPivot"));
		A.TryOpenWindow();
		Frame();
		Assert.True(Shows("box: The window will not budge."));
		A.GoUpToRoof();
		Near(Pos("PosFE3"), Pos("CamPivot"));
		Assert.Equal(8, tilt.VerticalDiv);
		// After 13.1 s the drone reaches wp, shows its halt line and freezes Control.
		Engine.Run(13.1f);
		Near(Pos("wp"), Pos("roofdrone"));
		Assert.True(Shows("box: Drone: HALT."));
		Assert.True(C.Frozen);
	}

	[Fact]
	public void BackButtonRunsBackFunction() {
		// CamPos1 is put at z 9, away from the landings, so returning there is distinguishable.
		Level("PosFE2", "PosFE4", "fe3_3", "Rainsound", "CamPos1", "CamPos2");
		Find("PosFE2").transform.position = new Vector3(2, 0, 0);
		Find("PosFE4").transform.position = new Vector3(4, 0, 0);
		Find("CamPos1").transform.position = new Vector3(0, 0, 9);
		Frame();
		A.EnterApartment2();
		Frame();
		Near(Pos("PosFE4"), Pos("CamPivot"));
		Assert.Equal(0.2f, Get<AudioSource>("Rainsound").volume);
		Assert.Equal("fire_escape3_3winopen", Tex("fe3_3"));
		// The same back label is chosen twice: first it returns to PosFE2 with rain at 1, and
		// after LookAtCops it goes to CamPos1 instead, so the button runs whichever back target
		// was set last.
		Choose("backto_outside1");
		Near(Pos("PosFE2"), Pos("CamPivot"));
		Assert.Equal(1, Get<AudioSource>("Rainsound").volume);
		Assert.False(C.cornerBack);
		A.LookAtCops();
		Frame();
		Assert.Equal(6.306618f, Local("Main Camera").z);
		Choose("backto_outside1");
		Near(Pos("CamPos1"), Pos("CamPivot"));
		Assert.Equal(-4.587414f, Local("Main Camera").z);
	}

	[Fact]
	public void TalksOpenTheirConversations() {
		Level("girl", "sign");
		// The girl gets a CharClick of type 1 and the sign an ObjectClick of type 0; both are
		// clicked after the conversations below.
		Find("girl").AddComponent<CharClick>().ClickType = 1;
		Find("sign").AddComponent<ObjectClick>().ClickType = 0;
		Frame();
		A.TalkWithDrone();
		Frame();
		Assert.True(Shows("box: Drone: HALT") && C.Frozen);
		A.TalkWithShopkeeper();
		Frame();
		Assert.True(Shows("box: Gartley: Shop's closed."));
		A.InitBumConvo();
		Frame();
		Assert.True(Shows("box: A man under a blanket"));
		A.TalkWithDummy();
		// Goodbye ends the dummy conversation and unfreezes Control.
		Choose("Goodbye");
		Assert.False(C.Frozen);
		Click("girl");
		Assert.True(Shows("box: The dummy stares back."));
		// Loading TempGartley changes what the sign's click shows from then on.
		C.LoadNewConversation("TempGartley");
		Click("sign");
		Assert.True(Shows("box: Gartley"));
	}

	[Fact]
	public void Android59TalksRevealsAndGivesTheTool() {
		Level("room2domehead", "CouchDome", "AndroidChat", "dome");
		// RoomDroidClick makes the dome clickable; the click brings room2domehead and CouchDome to
		// local z 20.
		Find("dome").AddComponent<RoomDroidClick>();
		Frame();
		Click("dome");
		Frame();
		Assert.True(Shows("box: 59: Another one awake?"));
		Assert.Equal(20, Local("room2domehead").z);
		Assert.Equal(20, Local("CouchDome").z);
		// The flags are set directly to reach the branch where 59 has not yet talked but the drone
		// has been dealt with.
		A.talkedWith59 = false;
		A.talkedToDrone = true;
		A.TalkWith59();
		Frame();
		// The first call parks AndroidChat at local y -15, and Step closer raises it to 2.627136.
		Assert.Equal(-15, Local("AndroidChat").y);
		Choose("Step closer");
		Assert.Equal(2.627136f, Local("AndroidChat").y);
		A.TalkWith59();
		Frame();
		// The second call hands over the tool, removes the roofdronebitsb node and rewrites the
		// roofdronebits description.
		Assert.True(Shows("box: 59: You dealt with the drone?") && A.haveTool);
		Assert.Equal(-1, O.FindId("roofdronebitsb"));
		Assert.Equal("What is left of the drone. The tool might open it.", O.WorldItems[O.FindId("roofdronebits")]["description"]);
	}

	[Fact]
	public void RoofDroneIsSmashedOrHacked() {
		string[] names = { "roofpipe", "smashcorner", "droidsmash", "roofdrone", "rooffg", "smashcornerb", "droidsmashb", "roofcity", "roofdoor",
			"roofdronebits", "roofladder", "roofpipes", "float1corner", "float1", "float2corner", "float2", "MusicTracks", "Music1", "Music2", "Music3" };
		Level(names);
		// MusicManager is added so the track crossfade after smashing can be read from the Music
		// objects.
		Find("MusicTracks").AddComponent<MusicManager>();
		Frame();
		A.EnablePipe();
		Assert.Equal(30.03183f, Pos("roofpipe").z);
		// Smashing shows droidsmash at z 1.29, moves the roof drone to z 15 and swaps the rooftop
		// texture; each answer advances to the next panel.
		A.SmashDrone();
		Frame();
		Assert.Equal(1.29f, Local("droidsmash").z);
		Assert.Equal(15, Local("roofdrone").z);
		Assert.Equal("rooftop_3smash", Tex("rooffg"));
		Choose("Hit it again");
		Assert.Equal(1.23f, Local("droidsmashb").z);
		Choose("Step back");
		Assert.Equal(-15, Local("roofpipe").z);
		Assert.Equal(-0.2789266f, Local("roofdronebits").y);
		// 2.1 s after the smash, Music2 is fully up and Music1 silent.
		Engine.Run(2.1f);
		Assert.Equal(1, Get<AudioSource>("Music2").volume);
		Assert.Equal(0, Get<AudioSource>("Music1").volume);
		A.HackDrone();
		Frame();
		Assert.Equal(1.29f, Local("float1").z);
		Choose("Reach in");
		Assert.Equal(1.23f, Local("float2").z);
		// The last hacking answer loads alleydemo.
		Choose("Hold on");
		Assert.Equal("alleydemo", Application.loadedLevelName);
	}

	[Fact]
	public void AlleyVisitsLooksAndGrabs() {
		Level("CamPos1", "CamPos2", "CamPos3", "alleyhat", "hat", "Cheats");
		// The three camera spots sit at y = 1, 2 and 3 so each Near check identifies one.
		for (int i = 1; i < 4; i++) Find("CamPos" + i).transform.position = new Vector3(0, i, 0);
		// SceneInit on InitAlley puts the pivot at CamPos1 on the first frame.
		Engine.Add("InitAlley", typeof(SceneInit));
		Find("Cheats").AddComponent<Cheats>();
		Frame();
		Near(Pos("CamPos1"), Pos("CamPivot"));
		A.VisitGartley();
		Near(Pos("CamPos3"), Pos("CamPivot"));
		Assert.Equal(-4.587414f, Local("Main Camera").z);
		A.GrabHat();
		Assert.Equal(100, Pos("alleyhat").z);
		Assert.Equal(100, Pos("hat").z);
		// With Cheats, key 1 jumps to CamPos1 and key 2 to CamPos3.
		Engine.Key("1");
		Frame();
		Near(Pos("CamPos1"), Pos("CamPivot"));
		Engine.Key("2");
		Frame();
		Near(Pos("CamPos3"), Pos("CamPivot"));
	}
}
