/*
 * Checks the menu, intro, wake-up, music and the scripts that move props, textures and the camera.
 * Each fact wires the script's fields by hand on objects made by Level or Engine.Add. It then runs
 * time, reading colors, volumes, positions and loaded levels against fixed timings.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

// the menu, the intro, the wake-up, the music and the scripts that move props, textures and the camera
public class SceneryTests {
	[Fact]
	public void MainMenuFadesInAndItsButtonsAct() {
		Level("Music", "Start", "Intro", "Quit");
		// Music is muted and time paused so that 4.1 s later both reading 1 proves the menu faded
		// them in.
		Get<AudioSource>("Music").volume = 0;
		Engine.Add("Menu", typeof(MenuMusic), typeof(InitScene)).GetComponent<InitScene>().scene = "menu";
		Find("Start").AddComponent<ClickAction>().Action = "StartGame";
		Find("Intro").AddComponent<ClickAction>().Action = "LoadIntro";
		Find("Quit").AddComponent<ClickAction>().Action = "ExitDesktop";
		Time.timeScale = 0;
		Engine.Run(4.1f);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, Get<AudioSource>("Music").volume);
		Click("Start");
		Assert.Equal("room1", Application.loadedLevelName);
		Click("Quit");
		Assert.True(Application.quitCalled);
		Click("Intro");
		Engine.Run(4.8f);
		// The level is still room1 from the Start click because the intro has not loaded yet; 0.2
		// s later intro is loaded behind an opaque CameraFade.
		Assert.Equal("room1", Application.loadedLevelName);
		Assert.Equal(0, Get<AudioSource>("Music").volume);
		Engine.Run(0.2f);
		Assert.Equal("intro", Application.loadedLevelName);
		Assert.Equal(1, Find("CameraFade").renderer.material.color.a);
	}

	[Fact]
	public void IntroFadesAndRollsTheCredits() {
		Level("cam", "plight", "logo", "fadeblack", "creditname");
		Find("creditname").AddComponent<GUIText>();
		Animorphs intro = Engine.Add("Intro", typeof(GUIText), typeof(AudioSource), typeof(Animorphs)).GetComponent<Animorphs>();
		intro.cam = Find("cam");
		intro.plight = Find("plight");
		intro.logo = Find("logo");
		intro.fadeblack = Find("fadeblack");
		intro.creditprefab = Engine.Prefab("credit", typeof(GUIText));
		intro.creditprefab.tag = "Credit";
		// The logo, black overlay and intro text start transparent so their fades can be measured.
		Find("logo").renderer.material.color = new Color(1, 1, 1, 0);
		Find("fadeblack").renderer.material.color = new Color(0, 0, 0, 0);
		Get<GUIText>("Intro").color = new Color(1, 1, 1, 0);
		Engine.Run(6.5f, 0.1f);
		Assert.Equal(1, Get<GUIText>("Intro").color.a);
		Engine.Run(11, 0.1f);
		Assert.Equal(0, Get<GUIText>("Intro").color.a);
		Assert.Equal(1, Find("logo").renderer.material.color.a);
		string names = "";
		for (int i = 0; i < 5; i++) {
			// The first credit name appears after 9.1 s, and each later one 4 s after the one
			// before; five names are gathered.
			Engine.Run(i == 0 ? 9.1f : 4, 0.1f);
			names += Get<GUIText>("creditname").text + ";";
		}
		Assert.Equal(0, Find("logo").renderer.material.color.a);
		Assert.Equal("Mara Ellison & Tobin Reyes;Ivo Lindqvist;Tobin Reyes;Mara Ellison;Pale Circuit;", names);
		// The Credit instances carry the five role titles in the order the credits roll.
		Assert.Equal(new[] { "Design & Story", "Art", "Coding", "Writing", "Music" }, GameObject.FindGameObjectsWithTag("Credit").Select(g => g.guiText.text));
		Engine.Run(8, 0.1f);
		Assert.Equal(1, Find("fadeblack").renderer.material.color.a);
		Assert.Equal(0, Get<AudioSource>("Intro").volume);
		Assert.Equal("room1", Application.loadedLevelName);
	}

	[Fact]
	public void WakeUpBlinksThroughThreeViews() {
		Level("eyelid", "eyelid2", "pos_opening1", "pos_opening2", "pos_opening3", "Bleary");
		// The three opening positions sit at x = 1, 2 and 3 to tell them apart.
		for (int i = 1; i < 4; i++) Find("pos_opening" + i).transform.position = new Vector3(i, 0, 0);
		SlightMouseLook look = Find("CamPivot").AddComponent<SlightMouseLook>();
		GameObject text = Engine.Prefab("text", typeof(GUIText));
		text.tag = "Text";
		Engine.Add("Opening", typeof(OpeningFades)).GetComponent<OpeningFades>().openingtextPrefab = text;
		Frame();
		Assert.Equal(-1.3f, Local("eyelid").y);
		// The pivot reaches the three views at 8.1 s, 13.1 s and 30.1 s, with rest yaws of 175,
		// 185 and 180.
		Engine.Run(8.1f);
		Near(Pos("pos_opening1"), Pos("CamPivot"));
		Assert.Equal(175, look.camera_rest_y);
		Engine.Run(5);
		Near(Pos("pos_opening2"), Pos("CamPivot"));
		Assert.Equal(185, look.camera_rest_y);
		Engine.Run(17);
		Near(Pos("pos_opening3"), Pos("CamPivot"));
		Assert.Equal(180, look.camera_rest_y);
		// At the end Bleary and both eyelids are parked at z 100, and three text objects have been
		// made from the prefab.
		Assert.Equal(100, Pos("Bleary").z);
		Assert.Equal(100, Pos("eyelid").z);
		Assert.Equal(100, Pos("eyelid2").z);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Text").Length);
		Assert.StartsWith("I wake up.", GameObject.FindGameObjectsWithTag("Text")[0].guiText.text);
	}

	[Fact]
	public void MusicCrossFadesAndKeysLoadLevels() {
		Level("Music1", "Music2", "Music3");
		MusicManager music = Engine.Add("MusicTracks", typeof(MusicManager)).GetComponent<MusicManager>();
		Frame();
		// 2.1 s after a track starts, only that track is at volume 1.
		music.PlayTrack2();
		Engine.Run(2.1f);
		Assert.Equal(new float[] { 0, 1, 0 }, new[] { 1, 2, 3 }.Select(i => Get<AudioSource>("Music" + i).volume));
		Engine.Key("3");
		Engine.Run(2.1f);
		Assert.Equal(new float[] { 0, 0, 1 }, new[] { 1, 2, 3 }.Select(i => Get<AudioSource>("Music" + i).volume));
		music.PlayTrack1();
		Engine.Run(2.1f);
		Assert.Equal(1, Get<AudioSource>("Music1").volume);
		// Keys q and e load fireescape1 and alley1.
		Engine.Key("q");
		Frame();
		Assert.Equal("fireescape1", Application.loadedLevelName);
		Engine.Key("e");
		Frame();
		Assert.Equal("alley1", Application.loadedLevelName);
		music.PlayAll();
		Assert.True(Get<AudioSource>("Music3").isPlaying);
		music.StopAll();
		Assert.False(Get<AudioSource>("Music3").isPlaying);
	}

	[Fact]
	public void CameraFollowsTheMouse() {
		Level();
		SlightMouseLook look = Find("CamPivot").AddComponent<SlightMouseLook>();
		look.camera_rest_y = 180;
		// Mouse at the right edge yaws the pivot to 3.857 degrees and pitches the camera to 3.571;
		// at the opposite corner the yaw mirrors to -3.857 and the pitch is 0.
		Engine.Mouse(1280, 0);
		Frame();
		Assert.Equal(3.857f, Find("CamPivot").transform.eulerAngles.y, 3);
		Assert.Equal(3.571f, Find("Main Camera").transform.localEulerAngles.x, 3);
		Engine.Mouse(0, 720);
		Frame();
		Assert.Equal(-3.857f, Find("CamPivot").transform.eulerAngles.y, 3);
		Assert.Equal(0, Find("Main Camera").transform.localEulerAngles.x);
	}

	[Fact]
	public void TexturesScrollAndLightsShimmer() {
		Level("sheet", "graph", "moving", "shimmer", "light");
		Find("sheet").AddComponent<AnimateSheet>();
		Find("graph").AddComponent<ScrollGraph>();
		Find("moving").AddComponent<MoveTexture>();
		Find("shimmer").AddComponent<ShimmerTexture>();
		Find("light").AddComponent<Light>().range = 3;
		Find("light").AddComponent<Shimmer>();
		// After 0.06 s the sheet frame, graph and texture offsets have moved, the shimmer alpha is
		// 0.9 and the light range 0.5; after another 0.06 s they are back at 1 and 3.
		Engine.Run(0.06f);
		Assert.Equal(0.5f, Find("sheet").renderer.material.GetTextureOffset("_MainTex").x);
		Assert.Equal(0.5f, Find("sheet").renderer.material.GetTextureScale("_MainTex").x);
		Assert.Equal(3 * 0.994f, Find("graph").renderer.material.GetTextureOffset("_MainTex").y, 4);
		Assert.Equal(3 * 0.9999f, Find("moving").renderer.material.GetTextureOffset("_MainTex").x, 4);
		Assert.Equal(0.9f, Find("shimmer").renderer.material.GetColor("_Color").a);
		Assert.Equal(0.5f, Find("light").light.range);
		Engine.Run(0.06f);
		Assert.Equal(1, Find("shimmer").renderer.material.GetColor("_Color").a);
		Assert.Equal(3, Find("light").light.range);
	}

	[Fact]
	public void PropsMoveAlongTheirPaths() {
		Level("spinner", "car", "car2", "copcar", "passer", "mover", "girl", "target", "wp1", "wp2");
		// The shared path runs from (0, 0, 10) to (10, 0, 10); each path mover is expected to end
		// on wp2.
		Find("wp1").transform.position = new Vector3(0, 0, 10);
		Find("wp2").transform.position = new Vector3(10, 0, 10);
		Transform[] path = { Find("wp1").transform, Find("wp2").transform };
		Find("spinner").AddComponent<AutoRotate>();
		CarMovement car = Find("car").AddComponent<CarMovement>();
		car.Obj = Find("car");
		car.MovePath = path;
		Car2Movement car2 = Find("car2").AddComponent<Car2Movement>();
		car2.Obj = Find("car2");
		car2.MovePath = path;
		Find("copcar").AddComponent<AnimateCopcarFlyby>().MovePath = path;
		Find("passer").AddComponent<MovePastWindow>().MovePath = path;
		MoveTOLocation mover = Find("mover").AddComponent<MoveTOLocation>();
		// The mover waits 2 before heading to (1, 2, 3).
		mover.wait = 2;
		mover.location = new Vector3(1, 2, 3);
		Find("girl").AddComponent<ChatAnimeGirl>().Obj = Find("target");
		Frame();
		Get<MovePastWindow>("passer").GoCar();
		Engine.Run(2.6f, 0.1f);
		// The spinner's yaw is read unwrapped, between two and three turns after 2.6 s.
		Assert.InRange(Find("spinner").transform.eulerAngles.y, 360 * 2, 360 * 3);
		// Clicking the girl moves its target object within 0.2 s.
		Click("girl");
		Engine.Run(0.2f);
		Near(new Vector3(-1.008399f, -0.4833145f, -12.95615f), Pos("target"));
		Engine.Run(60, 0.1f);
		Assert.InRange(Find("spinner").transform.eulerAngles.y, 360 * 60, 360 * 64);
		foreach (string name in new[] { "car", "car2", "copcar", "passer" }) Near(Pos("wp2"), Pos(name));
		Near(new Vector3(270, 460, 0), Find("car").transform.eulerAngles);
		Near(new Vector3(357.9279f, 192.6565f, 98.13985f), Find("copcar").transform.eulerAngles);
		Assert.Equal(110, Find("passer").transform.eulerAngles.x, 3);
		Near(new Vector3(1, 2, 3), Pos("mover"));
		// RotateCar brings the zeroed car back to its angles (270, 460, 0) within 10.1 s.
		Find("car").transform.eulerAngles = new Vector3(0, 0, 0);
		car.RotateCar();
		Engine.Run(10.1f);
		Near(new Vector3(270, 460, 0), Find("car").transform.eulerAngles);
	}

	[Fact]
	public void PodPeepsLookAndTheUserOpensIt() {
		string[] ui = { "podUIgraph", "podUInumbers", "podUInumbershimmer", "Redgraph", "Counter", "Coverup1" };
		Level(ui.Concat(new[] { "Podglow", "backglow", "Bluereadout", "Redreadout", "Glasspanel", "pod_3", "peep1", "peep2", "insidepod" }).ToArray());
		Find("pod_3").AddComponent<Animation>();
		Find("peep2").transform.position = new Vector3(0, 0, 7);
		PlayPodAnim pod = Engine.Add("Pod", typeof(PlayPodAnim)).GetComponent<PlayPodAnim>();
		// After 11.1 s peep1 is at z 7 and peep2 shows peep2_1.
		Engine.Run(11.1f);
		Assert.Equal(7, Pos("peep1").z);
		Assert.Equal("peep2_1", Tex("peep2"));
		// OpenPod hides every UI renderer, disables the glass and pod colliders and plays Open on
		// pod_3.
		pod.OpenPod();
		Assert.All(ui, name => Assert.False(Find(name).renderer.enabled));
		Assert.False(Find("Glasspanel").collider.enabled);
		Assert.False(Find("pod_3").collider.enabled);
		Assert.Equal("Open", Get<Animation>("pod_3").played);
		Engine.Run(1);
		// Within 1 s the pod glow has faded to almost zero; 3.1 s later insidepod is at z 11.75321
		// and backglow is destroyed.
		Assert.InRange(Find("Podglow").renderer.material.GetColor("_TintColor").a, 0, 0.02f);
		Engine.Run(3.1f);
		Assert.Equal(11.75321f, Pos("insidepod").z);
		Assert.Null(Find("backglow"));
	}

	[Fact]
	public void InitSceneOrdersRenderQueuesAndPlaysTheLevelsTrack() {
		Level("peep1", "peep2", "a", "b", "Music1", "Music2", "Music3");
		Engine.Add("MusicTracks", typeof(MusicManager));
		InitScene init = Engine.Add("Init", typeof(InitScene)).GetComponent<InitScene>();
		init.scene = "room1";
		// The order array holds a null in its middle slot; b, third in the array, gets 7002, so
		// the null still keeps its place in the count while peep1 and peep2 get 6900 and 6901.
		init.renderQueueOrder = new[] { Find("a"), null, Find("b") };
		Frame();
		Assert.Equal(6900, Find("peep1").renderer.material.renderQueue);
		Assert.Equal(6901, Find("peep2").renderer.material.renderQueue);
		Assert.Equal(7002, Find("b").renderer.material.renderQueue);
		foreach (string[] level in new[] { new[] { "fireescape1", "Music3" }, new[] { "fireescape2", "Music2" } }) {
			// Each extra InitScene names a level; 2.1 s later its track is at 1 and the volumes
			// sum to 1, so the other two tracks are silent.
			Find("Init").AddComponent<InitScene>().scene = level[0];
			Engine.Run(2.1f);
			Assert.Equal(1, Get<AudioSource>(level[1]).volume);
			Assert.Equal(1, new[] { "Music1", "Music2", "Music3" }.Sum(name => Get<AudioSource>(name).volume));
		}
	}
}
