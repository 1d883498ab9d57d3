// Stand-in for the iTween tweening plug-in: a small working replacement that moves or scales its
// target frame by frame, linearly, over "time" seconds after "delay", then sends "oncomplete" to
// "oncompletetarget" or else to the target. Ease types are accepted and not applied.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutBack }

	enum Kind { MoveBy, MoveTo, ScaleTo }

	Kind kind;
	Hashtable args;
	float elapsed, done;
	Vector3 from, to;
	bool begun;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, Kind.MoveBy, args); }

	/// <summary>With "islocal" true the local position is moved.</summary>
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.MoveTo, args); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.ScaleTo, args); }

	static void Launch(GameObject target, Kind kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	float Number(string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	bool Local { get { return kind == Kind.MoveTo && args["islocal"] is bool local && local; } }

	Vector3 Current
	{
		get
		{
			if (kind == Kind.ScaleTo)
				return transform.localScale;
			return Local ? transform.localPosition : transform.position;
		}
		set
		{
			if (kind == Kind.ScaleTo)
				transform.localScale = value;
			else if (Local)
				transform.localPosition = value;
			else
				transform.position = value;
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Number("delay", 0f), time = Number("time", 1f);
		if (elapsed < delay)
			return;
		if (!begun)
		{
			begun = true;
			from = Current;
			to = kind == Kind.MoveBy
				? from + new Vector3(Number("x", 0f), Number("y", 0f), Number("z", 0f))
				: new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
		}
		float progress = time <= 0f ? 1f : Math.Min(1f, (elapsed - delay) / time);
		// MoveBy adds its share of the step, so that tweens on one object add up.
		Current = kind == Kind.MoveBy ? Current + (to - from) * (progress - done) : from + (to - from) * progress;
		done = progress;
		if (progress < 1f)
			return;
		Destroy(this);
		GameObject target = args["oncompletetarget"] as GameObject ?? gameObject;
		if (args["oncomplete"] is string method)
			target.SendMessage(method);
	}
}
