// Stand-in for the Unity engine's frame loop and the player's mouse and keys, written for this project.
// The example and the tests play the host here: they build a scene, step frames, click, hover, press keys and read the GUI.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public static List<string> log = new List<string>();
		public static List<string> gui = new List<string>();
		internal static List<KeyValuePair<Object, float>> later = new List<KeyValuePair<Object, float>>();
		static string key, button;
		static bool fire;
		static GameObject clicked, hovered, left;

		// a GameObject in the scene with these components
		public static GameObject Add(string name, params Type[] components) {
			GameObject go = new GameObject(name);
			foreach (Type t in components) typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(go, null);
			return go;
		}

		// a GameObject kept out of the scene, for Instantiate
		public static GameObject Prefab(string name, params Type[] components) {
			GameObject go = Add(name, components);
			GameObject.scene.Remove(go);
			return go;
		}

		public static void Click(GameObject go) { fire = true; clicked = go; }
		public static void Fire() { fire = true; }
		public static void Hover(GameObject go) { if (hovered != go) left = hovered; hovered = go; }
		public static void Key(string name) { key = name.ToLower(); }
		public static void Mouse(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); }
		public static void Choose(string label) { button = label; }

		internal static bool Pressed(string label) {
			gui.Add("button: " + label);
			if (button != label) return false;
			button = null;
			return true;
		}

		public static void Clear() {
			GameObject.scene.Clear();
			log.Clear();
			gui.Clear();
			later.Clear();
			key = button = null;
			fire = false;
			clicked = hovered = left = null;
			Time.time = 0;
			Time.timeScale = 1;
			Input.mousePosition = new Vector3(0, 0, 0);
			Application.loadedLevelName = Application.openedURL = null;
			Application.quitCalled = false;
		}

		public static void Run(float seconds, float frame = 0.02f) {
			for (int n = (int)Math.Round(seconds / frame); n > 0; n--) Step(frame);
		}

		// one frame, as Unity runs it
		public static void Step(float dt) {
			Time.unscaledDeltaTime = dt;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (KeyValuePair<Object, float> d in later.Where(d => d.Value <= Time.time).ToList()) {
				later.Remove(d);
				Object.Destroy(d.Key);
			}
			List<MonoBehaviour> fresh;
			while ((fresh = Live().Where(b => !b.started).ToList()).Count > 0)
				foreach (MonoBehaviour b in fresh) {
					b.started = true;
					Message(b, "Start");
				}
			Input.fire = fire;
			Input.keyUp = key;
			fire = false;
			key = null;
			if (left) Mouse(left, "OnMouseExit");
			// A click is a single call that sends only OnMouseUpAsButton, in the next frame; Unity
			// needs a press and release over the same collider and also sends OnMouseDown and
			// OnMouseUp.
			if (clicked) Mouse(clicked, "OnMouseUpAsButton");
			if (hovered) Mouse(hovered, "OnMouseOver");
			left = clicked = null;
			// FixedUpdate runs exactly once a step here, whatever dt, where Unity runs it on its
			// own fixed timestep, zero or more times a frame.
			foreach (MonoBehaviour b in Live()) Message(b, "FixedUpdate");
			foreach (MonoBehaviour b in Live()) Message(b, "Update");
			foreach (MonoBehaviour b in Live())
				foreach (KeyValuePair<IEnumerator, float> r in b.routines.ToList())
					if (r.Value <= Time.time && b) {
						b.routines.Remove(r);
						try {
							if (r.Key.MoveNext()) b.routines.Add(new KeyValuePair<IEnumerator, float>(r.Key, MonoBehaviour.Wait(r.Key.Current)));
						} catch (Exception e) { Error(e); }
					}
			gui.Clear();
			// Called once a frame here; Unity calls OnGUI at least twice, for layout and for each
			// event.
			foreach (MonoBehaviour b in Live()) Message(b, "OnGUI");
			button = null;
			Input.fire = false;
			Input.keyUp = null;
		}

		static List<MonoBehaviour> Live() {
			return GameObject.scene.Where(g => g.active).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		// mouse events reach an object only through its enabled collider
		static void Mouse(GameObject go, string message) {
			if (go.collider && go.collider.enabled)
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Message(b, message);
		}

		static void Message(MonoBehaviour b, string name) {
			MethodInfo m = b.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
			if (m != null && b && b.gameObject.active) Call(b, m, new object[0]);
		}

		// a method that returns IEnumerator runs as a coroutine; an exception is logged, as Unity does
		internal static void Call(MonoBehaviour b, MethodInfo m, object[] args) {
			try {
				IEnumerator routine = m.Invoke(b, args) as IEnumerator;
				if (routine != null) b.StartCoroutine(routine);
			} catch (Exception e) { Error(e); }
		}

		static void Error(Exception e) {
			while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			Debug.LogError(e.GetType().Name + ": " + e.Message);
		}
	}
}
