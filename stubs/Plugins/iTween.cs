// Small working replacement of the iTween tween library: MoveTo and RotateTo move linearly over
// "time" seconds after "delay", then send "oncomplete" to "oncompletetarget" (else the moved object).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeInExpo,
		easeInBack
	}

	string kind;
	Hashtable args;
	float launchTime;
	bool begun;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, "move", args);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, "rotate", args);
	}

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		// A new tween of the same kind replaces the running one.
		foreach (iTween running in target.GetComponents<iTween>())
			if (running.kind == kind)
				Destroy(running);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.launchTime = Time.time;
	}

	float Number(string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	bool IsLocal()
	{
		return args.ContainsKey("islocal") && (bool)args["islocal"];
	}

	Vector3 Current
	{
		get
		{
			// Rotation always uses local angles here, with or without islocal, whereas iTween's
			// RotateTo turns in world space unless islocal is true.
			if (kind == "rotate")
				return transform.localEulerAngles;
			return IsLocal() ? transform.localPosition : transform.position;
		}
		set
		{
			if (kind == "rotate")
				transform.localEulerAngles = value;
			else if (IsLocal())
				transform.localPosition = value;
			else
				transform.position = value;
		}
	}

	void Update()
	{
		float elapsed = Time.time - launchTime - Number("delay", 0f);
		if (elapsed < 0f)
			return;
		if (!begun)
		{
			begun = true;
			from = Current;
			to = new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
		}
		float duration = Number("time", 1f);
		// Motion here is linear and any easetype in args is ignored, whereas iTween follows the
		// requested ease curve.
		float part = duration <= 0f ? 1f : Math.Min(1f, elapsed / duration);
		Current = new Vector3(from.x + (to.x - from.x) * part, from.y + (to.y - from.y) * part, from.z + (to.z - from.z) * part);
		if (part < 1f)
			return;
		Destroy(this);
		if (args.ContainsKey("oncomplete"))
		{
			GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			target.SendMessage((string)args["oncomplete"]);
		}
	}
}
