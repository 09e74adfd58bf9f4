// A small working replacement for iTween, the Unity tweening plug-in, written for this project from the calls in src/
// (not from iTween's own source). A tween is a component on the tweened object that moves a value to its target over its time.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
	string kind;
	Vector3[] points;
	Action<Vector3> apply;
	float time, elapsed;
	bool linear, unscaled;
	string oncomplete;
	GameObject target;

	public static Hashtable Hash(params object[] args) {
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		Hashtable a = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
		Transform t = target.transform;
		bool local = a["islocal"] is true;
		Vector3 from = local ? t.localPosition : t.position;
		Transform[] path = a["path"] as Transform[];
		Vector3[] points = path != null ? new[] { from }.Concat(path.Select(p => p.position)).ToArray() : new[] { from, To(a, "position", from) };
		Begin(target, "move", a, points, v => { if (local) t.localPosition = v; else t.position = v; });
	}

	public static void RotateTo(GameObject target, Hashtable args) {
		Hashtable a = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
		Transform t = target.transform;
		Begin(target, "rotate", a, new[] { t.eulerAngles, To(a, "rotation", t.eulerAngles) }, v => t.eulerAngles = v);
	}

	public static void RotateTo(GameObject target, Vector3 rotation, float time) {
		RotateTo(target, Hash("rotation", rotation, "time", time));
	}

	// amount in whole turns
	public static void RotateBy(GameObject target, Hashtable args) {
		Hashtable a = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
		Transform t = target.transform;
		Begin(target, "rotate", a, new[] { t.eulerAngles, t.eulerAngles + (Vector3)a["amount"] * 360 }, v => t.eulerAngles = v);
	}

	// the alpha of the renderer's material colour, or of the GUIText's colour
	public static void FadeTo(GameObject target, Hashtable args) {
		Hashtable a = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
		Renderer r = target.renderer;
		GUIText g = target.guiText;
		float from = r ? r.material.color.a : g.color.a;
		Begin(target, "fade", a, new[] { new Vector3(from, 0, 0), new Vector3(Convert.ToSingle(a["alpha"]), 0, 0) }, v => {
			Color c = r ? r.material.color : g.color;
			c.a = v.x;
			if (r) r.material.color = c; else g.color = c;
		});
	}

	public static void AudioTo(GameObject target, Hashtable args) {
		Hashtable a = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
		AudioSource s = target.audio;
		Begin(target, "audio", a, new[] { new Vector3(s.volume, 0, 0), new Vector3(Convert.ToSingle(a["volume"]), 0, 0) }, v => s.volume = v.x);
	}

	// a full-screen black object whose alpha is the fade
	public static void CameraFadeAdd() {
		if (!GameObject.Find("CameraFade")) new GameObject("CameraFade").AddComponent<Renderer>().material.color = new Color(0, 0, 0, 0);
	}

	public static void CameraFadeTo(float amount, float time) {
		FadeTo(GameObject.Find("CameraFade"), Hash("alpha", amount, "time", time));
	}

	public static void CameraFadeFrom(float amount, float time) {
		GameObject.Find("CameraFade").renderer.material.color = new Color(0, 0, 0, amount);
		CameraFadeTo(0, time);
	}

	static Vector3 To(Hashtable a, string key, Vector3 from) {
		if (a[key] is Vector3) return (Vector3)a[key];
		if (a.ContainsKey("x")) from.x = Convert.ToSingle(a["x"]);
		if (a.ContainsKey("y")) from.y = Convert.ToSingle(a["y"]);
		if (a.ContainsKey("z")) from.z = Convert.ToSingle(a["z"]);
		return from;
	}

	// a new tween of the same kind on the same object replaces the running one
	static void Begin(GameObject target, string kind, Hashtable a, Vector3[] points, Action<Vector3> apply) {
		foreach (iTween old in target.components.OfType<iTween>().Where(x => x.kind == kind).ToList()) Destroy(old);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.points = points;
		tween.apply = apply;
		// Keys not read here, such as delay, have no effect, though iTween honours them.
		tween.time = a.ContainsKey("time") ? Convert.ToSingle(a["time"]) : 1;
		tween.linear = "linear".Equals(a["easetype"]);
		tween.unscaled = a["ignoretimescale"] is true;
		tween.oncomplete = a["oncomplete"] as string;
		tween.target = a["oncompletetarget"] as GameObject ?? target;
	}

	public virtual void Update() {
		elapsed += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
		float p = time > 0 ? Math.Min(1, elapsed / time) : 1;
		// Every easetype other than "linear" is smoothstep here, where iTween defaults to
		// easeOutExpo; a path is straight segments sharing the eased progress equally by count,
		// not length, where iTween follows a curve through the points.
		float s = (linear ? p : p * p * (3 - 2 * p)) * (points.Length - 1);
		int i = Math.Max(0, Math.Min((int)s, points.Length - 2));
		apply(Vector3.Lerp(points[i], points[Math.Min(i + 1, points.Length - 1)], s - i));
		if (p < 1) return;
		Destroy(this);
		if (oncomplete != null) target.SendMessage(oncomplete);
	}
}
