/*
 * Builds levels from scratch through Engine and reads their objects back by name for all test
 * classes. Level clears Engine, then adds the camera, pivot, controller objects with the story and
 * finally each requested name with a renderer, audio source and collider. A, O, C and S look their
 * component up on every use, so they always refer to the current scene. Parallel runs are disabled
 * because every test works on the same Engine and global lookups.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// builds a level's objects as its scene would, and reads them back
public static class Scene {
	// Control, Actions, Objects with the story, State, Freeze, CamPivot and the main camera, then the named objects
	public static void Level(params string[] names) {
		// Clear runs first so no object from an earlier test is found by name.
		Engine.Clear();
		// The camera is tagged MainCamera, the tag by which Unity finds its main camera.
		Engine.Add("Main Camera", typeof(Camera), typeof(CameraTilt)).tag = "MainCamera";
		Engine.Add("CamPivot");
		Engine.Add("Control", typeof(Control));
		Engine.Add("Actions", typeof(Actions));
		Objects objects = Engine.Add("Objects", typeof(Objects)).GetComponent<Objects>();
		// The story comes from the resource named story; RuleTests replaces TwineTxt before the
		// first Frame.
		objects.TwineTxt = (TextAsset)Resources.Load("story");
		objects.ChatOrigin = Engine.Add("ChatOrigin");
		objects.ChatMiddle = Engine.Add("ChatMiddle");
		Engine.Add("State", typeof(State));
		Engine.Add("Freeze");
		// Every named object gets all three components, so any of them can be read for textures,
		// volumes or collider state.
		foreach (string name in names) Engine.Add(name, typeof(Renderer), typeof(AudioSource), typeof(Collider));
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }
	public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	public static Vector3 Pos(string name) { return GameObject.Find(name).transform.position; }
	public static Vector3 Local(string name) { return GameObject.Find(name).transform.localPosition; }
	public static string Tex(string name, int material = 0, string property = "_MainTex") { return GameObject.Find(name).renderer.materials[material].GetTexture(property).name; }
	public static Actions A { get { return Get<Actions>("Actions"); } }
	public static Objects O { get { return Get<Objects>("Objects"); } }
	public static Control C { get { return Get<Control>("Control"); } }
	public static State S { get { return Get<State>("State"); } }
	public static void Frame() { Engine.Step(0.02f); }
	public static void Click(string name) { Engine.Click(GameObject.Find(name)); Frame(); }
	/// <summary>
	/// Choose steps two frames after the answer, where Click steps one.
	/// </summary>
	public static void Choose(string label) { Engine.Choose(label); Frame(); Frame(); }
	/// <summary>
	/// Shows is a substring match over every GUI line, so a prefix such as "box: Two inspectors"
	/// matches the full text.
	/// </summary>
	public static bool Shows(string text) { return Engine.gui.Any(s => s.Contains(text)); }
	public static void Near(Vector3 expected, Vector3 actual) {
		Vector3 d = expected - actual;
		// The squared distance must stay below 1e-4, that is within 0.01 units: an offset of
		// (0.005, 0.005, 0) gives 5e-5 and passes.
		Assert.True(d.x * d.x + d.y * d.y + d.z * d.z < 1e-4, expected + " != " + actual);
	}
}
