// Stand-in for the Unity engine (UnityEngine), written for this project: Unity does not run here and is not rebuilt.
// It holds only the members that src/ and the iTween replacement call; Engine.cs plays the engine's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name = "";
		internal bool destroyed;

		/// <summary>
		/// Only this conversion treats a destroyed object as false; unlike Unity, == is not
		/// overloaded, so a destroyed object still compares unequal to null.
		/// </summary>
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		public static void Destroy(Object obj, float t = 0) {
			if (obj == null) return;
			if (t > 0) Engine.later.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
			else obj.Remove();
		}

		internal virtual void Remove() { destroyed = true; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.tag = ((GameObject)original).tag;
			foreach (Component c in ((GameObject)original).components)
				if (!(c is Transform)) copy.Attach(c.Copy());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool active = true;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene) {
			this.name = name;
			AddComponent<Transform>();
			if (inScene) scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return GetComponent<Transform>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public static GameObject Find(string name) {
			return scene.Find(g => g.active && g.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return scene.Where(g => g.active && g.tag == tag).ToArray();
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			// Unity's serialized defaults for public fields left null
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (f.GetValue(c) == null) {
					if (f.FieldType == typeof(string)) f.SetValue(c, "");
					else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
					else if (f.FieldType == typeof(GUIStyle)) f.SetValue(c, new GUIStyle());
				}
			Attach(c);
			return c;
		}

		internal void Attach(Component c) {
			c.owner = this;
			components.Add(c);
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c)); }
		public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }

		public void SendMessage(string methodName) { Send(methodName, new object[0]); }
		public void SendMessage(string methodName, object value) { Send(methodName, new object[] { value }); }

		void Send(string methodName, object[] args) {
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) {
				MethodInfo m = b.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
					.FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length <= args.Length);
				if (m == null) continue;
				received = true;
				Engine.Call(b, m, m.GetParameters().Length == 0 ? new object[0] : args);
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal override void Remove() {
			base.Remove();
			scene.Remove(this);
			foreach (Component c in components) c.destroyed = true;
		}
	}

	public class Component : Object {
		internal GameObject owner;
		public bool enabled = true;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Collider collider { get { return owner.collider; } }
		public AudioSource audio { get { return owner.audio; } }
		public Light light { get { return owner.light; } }
		public GUIText guiText { get { return owner.guiText; } }

		public void SendMessage(string methodName) { owner.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }

		internal virtual Component Copy() { return (Component)MemberwiseClone(); }

		internal override void Remove() {
			base.Remove();
			owner.components.Remove(this);
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
		internal List<KeyValuePair<IEnumerator, float>> routines = new List<KeyValuePair<IEnumerator, float>>();

		// runs the routine up to its first yield, then the frame loop resumes it
		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext()) routines.Add(new KeyValuePair<IEnumerator, float>(routine, Wait(routine.Current)));
		}

		public void StartCoroutine_Auto(IEnumerator routine) { StartCoroutine(routine); }

		internal static float Wait(object current) {
			WaitForSeconds w = current as WaitForSeconds;
			// Any yield other than WaitForSeconds, null included, makes the routine due now, so
			// one started before this frame's coroutine pass runs again in that same pass, where
			// Unity waits for the next frame and, for a nested coroutine, for it to end.
			return Time.time + (w == null ? 0 : w.seconds);
		}

		internal override Component Copy() {
			MonoBehaviour b = (MonoBehaviour)base.Copy();
			b.started = false;
			b.routines = new List<KeyValuePair<IEnumerator, float>>();
			return b;
		}
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set { Vector3 p = position; parentTransform = value; position = p; }
		}

		public Vector3 position {
			// Unlike Unity, a parent's rotation and scale are ignored: e.g. a parent at (1, 0, 0)
			// and a local (0, 2, 0) give (1, 2, 0).
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		/// <summary>
		/// World angles equal the local ones here, with no parent rotation added, unlike Unity.
		/// </summary>
		public Vector3 eulerAngles { get { return localEulerAngles; } set { localEulerAngles = value; } }
		public Quaternion localRotation { get { return Quaternion.Euler(localEulerAngles.x, localEulerAngles.y, localEulerAngles.z); } set { localEulerAngles = value.eulerAngles; } }
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
	}

	public class Renderer : Component {
		/// <summary>
		/// Unity's materials getter returns a copy of the array, and material makes a per-renderer
		/// copy; here both give the renderer's own objects, so writing into an element changes the
		/// renderer.
		/// </summary>
		public Material[] materials = { new Material() };
		public Material material { get { return materials[0]; } set { materials[0] = value; } }

		internal override Component Copy() {
			Renderer r = (Renderer)base.Copy();
			r.materials = materials.Select(m => m.Copy()).ToArray();
			return r;
		}
	}

	public class Material {
		public int renderQueue;
		Dictionary<string, object> properties = new Dictionary<string, object>();

		T Get<T>(string key, T fallback) {
			object value;
			return properties.TryGetValue(key, out value) ? (T)value : fallback;
		}

		public void SetTexture(string propertyName, Texture texture) { properties[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { return Get<Texture>(propertyName, null); }
		public void SetColor(string propertyName, Color color) { properties[propertyName] = color; }
		public Color GetColor(string propertyName) { return Get(propertyName, new Color(1, 1, 1, 1)); }
		public void SetTextureOffset(string propertyName, Vector2 offset) { properties[propertyName + " offset"] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { return Get(propertyName + " offset", Vector2.zero); }
		public void SetTextureScale(string propertyName, Vector2 scale) { properties[propertyName + " scale"] = scale; }
		public Vector2 GetTextureScale(string propertyName) { return Get(propertyName + " scale", new Vector2(1, 1)); }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

		internal Material Copy() {
			Material m = (Material)MemberwiseClone();
			m.properties = new Dictionary<string, object>(properties);
			return m;
		}
	}

	public class Collider : Component { }

	public class AudioSource : Component {
		public float volume = 1;
		/// <summary>
		/// Set only by Play and Stop: no clip plays, so it stays true until Stop, while in Unity it
		/// is read-only and turns false once the clip ends.
		/// </summary>
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Light : Component {
		public float range;
	}

	public class GUIText : Component {
		public string text = "";
		public Color color = new Color(1, 1, 1, 1);
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class Animation : Component {
		public string played;
		public void Play(string animation) { played = animation; }
	}

	public class Camera : Component {
		public static Camera main {
			get { GameObject go = GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault(); return go == null ? null : go.GetComponent<Camera>(); }
		}
		public static Camera mainCamera { get { return main; } }

		// a plain projection: 100 pixels a unit around the middle of the screen
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 d = position - transform.position;
			// E.g. a camera at (0, 0, 0) and a point at (5, 0, 0) give (1140, 360, 0).
			return new Vector3(Screen.width / 2 + d.x * 100, Screen.height / 2 + d.y * 100, d.z);
		}
	}

	public class TextAsset : Object {
		public string text;
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion {
		public float x, y, z, w;

		// Unity's order: z, then x, then y, in degrees
		public static Quaternion Euler(float x, float y, float z) {
			double r = Math.PI / 360, cx = Math.Cos(x * r), sx = Math.Sin(x * r), cy = Math.Cos(y * r), sy = Math.Sin(y * r), cz = Math.Cos(z * r), sz = Math.Sin(z * r);
			return new Quaternion {
				x = (float)(cy * sx * cz + sy * cx * sz),
				y = (float)(sy * cx * cz - cy * sx * sz),
				z = (float)(cy * cx * sz - sy * sx * cz),
				w = (float)(cy * cx * cz + sy * sx * sz)
			};
		}

		public Vector3 eulerAngles {
			get {
				double n = Math.Sqrt(x * x + y * y + z * z + w * w), qx = x / n, qy = y / n, qz = z / n, qw = w / n, d = 180 / Math.PI;
				double ex = Math.Asin(Math.Max(-1, Math.Min(1, 2 * (qw * qx - qy * qz))));
				double ey = Math.Atan2(2 * (qw * qy + qx * qz), 1 - 2 * (qx * qx + qy * qy));
				double ez = Math.Atan2(2 * (qw * qz + qx * qy), 1 - 2 * (qx * qx + qz * qz));
				return new Vector3((float)((ex * d + 360) % 360), (float)((ey * d + 360) % 360), (float)((ez * d + 360) % 360));
			}
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf {
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static Vector3 mousePosition { get; internal set; }
		internal static bool fire;
		internal static string keyUp;
		public static bool GetButtonDown(string buttonName) { return fire && buttonName == "Fire1"; }
		public static bool GetKeyUp(string name) { return keyUp == name; }
		public static bool GetKeyUp(KeyCode key) { return keyUp == key.ToString().ToLower(); }
	}

	public static class Screen {
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Application {
		public static string loadedLevelName;
		public static bool quitCalled;
		public static string openedURL;
		/// <summary>
		/// Only records the name; unlike Unity, the scene is not replaced.
		/// </summary>
		public static void LoadLevel(string name) { loadedLevelName = name; }
		public static void Quit() { quitCalled = true; }
		public static void OpenURL(string url) { openedURL = url; }
	}

	public static class Resources {
		// the file of that name in the project's Resources/ folder
		public static Object Load(string path) {
			string dir = AppContext.BaseDirectory;
			while (dir != null && !Directory.Exists(Path.Combine(dir, "Resources"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
			string file = dir == null || path == "" ? null : Directory.GetFiles(Path.Combine(dir, "Resources"), path + ".*").FirstOrDefault();
			if (file == null) return null;
			if (file.EndsWith(".txt")) return new TextAsset { name = path, text = File.ReadAllText(file) };
			return new Texture2D { name = path };
		}
	}

	public static class Debug {
		public static void Log(object message) { Engine.log.Add(message.ToString()); }
		public static void LogError(object message) { Engine.log.Add("Error: " + message); }
	}

	public enum CursorMode { Auto, ForceSoftware }

	public static class Cursor {
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
	}

	public static class SystemInfo {
		public static string operatingSystem { get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; } }
	}

	public class GUIStyle {
		public int fontSize;
	}

	// records what it draws; a button answers true when the host clicked its label
	public static class GUILayout {
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void Box(string text, GUIStyle style) { Engine.gui.Add("box: " + text); }
		public static bool Button(string text, GUIStyle style) { return Engine.Pressed(text); }
		public static bool Button(Texture image) { return Engine.Pressed(image == null ? "" : image.name); }
	}
}
