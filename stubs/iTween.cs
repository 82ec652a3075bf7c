// Stand-in for the iTween animation library: MoveTo, LookTo and ShakePosition do their work over the given
// time, run by the frame loop; Hash builds the argument table.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween {
	class Tween {
		public GameObject target;
		public float start, time;
		public Vector3 from, to, amount;
		public Quaternion fromRot, toRot;
		public int kind; // 0 move, 1 look, 2 shake
	}

	static readonly List<Tween> tweens = new List<Tween>();

	internal static void Reset () { tweens.Clear(); }

	public static Hashtable Hash (params object[] args) {
		var h = new Hashtable();
		// An odd trailing argument is silently dropped here, whereas iTween's Hash logs an error
		// and returns null for an odd count.
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	static float Num (Hashtable h, string key, float def) { return h.ContainsKey(key) ? System.Convert.ToSingle(h[key]) : def; }

	static void Add (Tween t) {
		tweens.RemoveAll(o => o.target == t.target && o.kind == t.kind);
		tweens.Add(t);
	}

	public static void MoveTo (GameObject target, Vector3 position, float time) {
		Add(new Tween { target = target, kind = 0, start = Time.time, time = time, from = target.transform.position, to = position });
	}

	public static void LookTo (GameObject target, Vector3 looktarget, float time) {
		Vector3 d = looktarget - target.transform.position;
		Add(new Tween { target = target, kind = 1, start = Time.time, time = time, fromRot = target.transform.rotation,
			toRot = d.sqrMagnitude > 0 ? Quaternion.LookRotation(d) : target.transform.rotation });
	}

	public static void ShakePosition (GameObject target, Hashtable args) {
		Vector3 basePos = target.transform.position;
		foreach (var o in tweens) if (o.target == target && o.kind == 2) basePos = o.from;
		Add(new Tween { target = target, kind = 2, start = Time.time, time = Num(args, "time", 1f), from = basePos,
			amount = new Vector3(Num(args, "x", 0), Num(args, "y", 0), Num(args, "z", 0)) });
	}

	internal static void Simulate () {
		foreach (var t in tweens.ToArray()) {
			if (t.target == null) { tweens.Remove(t); continue; }
			float k = t.time <= 0 ? 1 : Mathf.Clamp01((Time.time - t.start) / t.time);
			Transform tr = t.target.transform;
			if (t.kind == 0) tr.position = Vector3.Lerp(t.from, t.to, k);
			else if (t.kind == 1) tr.rotation = Quaternion.Slerp(t.fromRot, t.toRot, k);
			else if (k < 1) {
				float f = 1 - k;
				tr.position = t.from + new Vector3(Random.Range(-1f, 1f) * t.amount.x, Random.Range(-1f, 1f) * t.amount.y, Random.Range(-1f, 1f) * t.amount.z) * f;
			} else tr.position = t.from;
			if (k >= 1) tweens.Remove(t);
		}
	}
}
