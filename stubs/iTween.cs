// Stand-in for the iTween tween library: MoveTo, ScaleTo, ValueTo and PunchScale, computed frame by
// frame over time as a component on the target. Argument keys are read whatever their case.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeInQuad, easeOutQuad, easeInOutQuad, easeOutExpo }
	public enum LoopType { none, loop, pingPong }

	string kind;
	Dictionary<string, object> args;
	float elapsed, time, delay;
	bool begun;
	Vector3 from, to;

	public static Hashtable Hash (params object[] pairs) {
		var hash = new Hashtable ();
		for (int i = 0; i < pairs.Length; i += 2) hash[pairs[i]] = pairs[i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) => Launch (target, "move", args);
	public static void ScaleTo (GameObject target, Hashtable args) => Launch (target, "scale", args);
	public static void ValueTo (GameObject target, Hashtable args) => Launch (target, "value", args);
	public static void PunchScale (GameObject target, Hashtable args) => Launch (target, "punch", args);

	/// <summary>A new tween replaces the running one of its kind, unless its arguments are the same.</summary>
	static void Launch (GameObject target, string kind, Hashtable hash) {
		var args = hash.Cast<DictionaryEntry> ().ToDictionary (e => (string) e.Key, e => e.Value, StringComparer.OrdinalIgnoreCase);
		foreach (var running in target.GetComponents<iTween> ().Where (t => t.kind == kind)) {
			if (running.args.Count == args.Count && running.args.All (a => Equals (args.GetValueOrDefault (a.Key), a.Value))) return;
			Destroy (running);
		}
		var tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
		tween.time = tween.Number ("time", 1);
		tween.delay = tween.Number ("delay", 0);
	}

	float Number (string key, float fallback) => args.TryGetValue (key, out var v) ? Convert.ToSingle (v) : fallback;

	bool Local => kind == "move" && args.TryGetValue ("islocal", out var v) && (bool) v;

	Vector3 Current {
		get => kind == "value" ? new Vector3 (Number ("from", 0), 0, 0) : kind == "move" ? (Local ? transform.localPosition : transform.position) : transform.localScale;
		set {
			if (kind == "value") gameObject.SendMessage ((string) args["onupdate"], value.x);
			else if (kind != "move") transform.localScale = value;
			else if (Local) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Begin () {
		begun = true;
		from = Current;
		to = args.TryGetValue ("position", out var p) || args.TryGetValue ("scale", out p) ? (Vector3) p : new Vector3 (
			Number ("x", kind == "punch" ? 0 : from.x), Number ("y", kind == "punch" ? 0 : from.y), Number ("z", kind == "punch" ? 0 : from.z));
		if (kind == "value") to = new Vector3 (Number ("to", 0), 0, 0);
	}

	void Update () {
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun) Begin ();
		var loop = args.TryGetValue ("looptype", out var l) ? (LoopType) l : LoopType.none;
		float p = (elapsed - delay) / time;
		bool done = loop == LoopType.none && p >= 1;
		p = loop == LoopType.loop ? p % 1 : loop == LoopType.pingPong ? Mathf.PingPong (p, 1) : Math.Min (p, 1);
		if (kind == "punch") {
			Current = from + to * (MathF.Sin (p * MathF.PI * 4) * (1 - p));
		} else {
			// Without an easetype this eases linearly; iTween's default is easeOutExpo.
			Current = from + (to - from) * Ease (args.TryGetValue ("easetype", out var e) ? (EaseType) e : EaseType.linear, p);
		}
		if (done) Destroy (this);
	}

	static float Ease (EaseType ease, float p) => ease switch {
		EaseType.easeInQuad => p * p,
		EaseType.easeOutQuad => p * (2 - p),
		EaseType.easeInOutQuad => p < 0.5f ? 2 * p * p : 1 - 2 * (1 - p) * (1 - p),
		EaseType.easeOutExpo => p >= 1 ? 1 : 1 - MathF.Pow (2, -10 * p),
		_ => p,
	};
}
