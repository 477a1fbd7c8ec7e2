// Stand-in for the iTween animation library: Hash, MoveFrom, MoveTo, ScaleFrom and PunchScale.
// Each tween is a behaviour on the tweened object, run by the engine stand-in's frame loop.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutCirc, easeOutBack }

	Hashtable args;
	bool scale, punch, begun;
	Vector3 from, to;
	float elapsed;

	/// <summary>Pairs of key and value; the keys are case-insensitive.</summary>
	public static Hashtable Hash (params object[] pairs)
	{
		Hashtable hash = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < pairs.Length; i += 2)
			hash[pairs[i]] = pairs[i + 1];
		return hash;
	}

	public static void MoveFrom (GameObject target, Hashtable args) => Add (target, args, false, true, false);
	public static void MoveTo (GameObject target, Hashtable args) => Add (target, args, false, false, false);
	public static void ScaleFrom (GameObject target, Hashtable args) => Add (target, args, true, true, false);
	public static void PunchScale (GameObject target, Hashtable args) => Add (target, args, true, false, true);

	/// <summary>A From tween jumps to the named values at once and returns to where the object was.</summary>
	static void Add (GameObject target, Hashtable args, bool scale, bool fromValues, bool punch)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.args = args;
		tween.scale = scale;
		tween.punch = punch;
		if (fromValues) {
			tween.begun = true;
			tween.to = tween.value;
			tween.from = tween.With (tween.to);
			tween.value = tween.from;
		}
	}

	float Get (string key, float otherwise) => args.ContainsKey (key) ? Convert.ToSingle (args[key]) : otherwise;

	Vector3 With (Vector3 v) => new Vector3 (Get ("x", v.x), Get ("y", v.y), Get ("z", v.z));

	Vector3 value {
		get => scale ? transform.localScale : args["islocal"] is true ? transform.localPosition : transform.position;
		set {
			if (scale)
				transform.localScale = value;
			else if (args["islocal"] is true)
				transform.localPosition = value;
			else
				transform.position = value;
		}
	}

	float Ease (float p)
	{
		p -= 1;
		if (args["easetype"] is EaseType.easeOutCirc)
			return MathF.Sqrt (1 - p * p);
		if (args["easetype"] is EaseType.easeOutBack)
			return p * p * (2.70158f * p + 1.70158f) + 1;
		return p + 1;
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float delay = Get ("delay", 0), time = Get ("time", 1);
		if (elapsed < delay)
			return;
		if (!begun) {
			begun = true;
			from = value;
			to = punch ? from : With (from);
		}
		float p = time > 0 ? Math.Min (1, (elapsed - delay) / time) : 1;
		// A punch swings by the named amounts and dies away back to where it started.
		value = punch ? from + With (new Vector3 ()) * (MathF.Sin (p * MathF.PI * 4) * (1 - p)) : from + (to - from) * Ease (p);
		if (p < 1)
			return;
		value = to;
		gameObject.components.Remove (this);
		if (args["oncomplete"] is string method)
			((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage (method);
	}
}
