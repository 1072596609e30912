// Small working replacement of the iTween script: MoveTo, ScaleTo and PunchPosition move or scale
// the object over "time" seconds (after "delay", with the named ease, in real time when
// "ignoretimescale"), then send "oncomplete" to the object. A new tween replaces one of its kind.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only five eases exist here, so an easetype string naming any other, which iTween accepts,
	/// makes Enum.Parse in Launch throw.
	/// </summary>
	public enum EaseType { linear, easeInCubic, easeOutQuad, easeOutExpo, easeOutBounce }

	public enum LoopType { none }

	private string kind;
	private Hashtable args;
	private Vector3 from, to;
	private float duration = 1f, delay, elapsed;
	private bool realtime, begun;
	private EaseType ease = EaseType.easeOutExpo;

	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

	public static void PunchPosition(GameObject target, Hashtable args) { Launch(target, "punch", args); }

	private static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween old in target.GetComponents<iTween>())
		{
			if (old.kind == kind) Destroy(old);
		}
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		if (args.ContainsKey("time")) t.duration = Convert.ToSingle(args["time"]);
		if (args.ContainsKey("delay")) t.delay = Convert.ToSingle(args["delay"]);
		if (args.ContainsKey("ignoretimescale")) t.realtime = (bool)args["ignoretimescale"];
		if (args["easetype"] is EaseType e) t.ease = e;
		else if (args["easetype"] is string s) t.ease = (EaseType)Enum.Parse(typeof(EaseType), s);
	}

	private Vector3 Target(Vector3 current, string whole)
	{
		if (args[whole] is Vector3 v) return v;
		if (args.ContainsKey("x")) current.x = Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) current.y = Convert.ToSingle(args["y"]);
		if (args.ContainsKey("z")) current.z = Convert.ToSingle(args["z"]);
		return current;
	}

	private void Update()
	{
		float dt = realtime ? Time.unscaledDeltaTime : Time.deltaTime;
		if (delay > 0)
		{
			delay -= dt;
			return;
		}
		if (!begun)
		{
			begun = true;
			from = kind == "scale" ? transform.localScale : transform.position;
			to = kind == "move" ? Target(from, "position") : kind == "scale" ? Target(from, "scale") : Target(Vector3.zero, "amount");
		}
		elapsed += dt;
		float p = duration <= 0 ? 1f : Math.Min(elapsed / duration, 1f);
		if (kind == "scale") transform.localScale = from + (to - from) * Ease(p);
		else if (kind == "move") transform.position = from + (to - from) * Ease(p);
		else transform.position = from + to * (Mathf.Sin(p * Mathf.PI * 4) * (1 - p));
		if (p < 1f) return;
		Destroy(this);
		// Only this object gets oncomplete, with no argument; oncompletetarget and
		// oncompleteparams, which iTween honours, are not read.
		if (args["oncomplete"] is string method) gameObject.SendMessage(method);
	}

	private float Ease(float p)
	{
		switch (ease)
		{
			case EaseType.easeInCubic: return p * p * p;
			case EaseType.easeOutQuad: return -p * (p - 2);
			case EaseType.easeOutExpo: return p >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * p);
			case EaseType.easeOutBounce:
				if (p < 1 / 2.75f) return 7.5625f * p * p;
				if (p < 2 / 2.75f) { p -= 1.5f / 2.75f; return 7.5625f * p * p + 0.75f; }
				if (p < 2.5f / 2.75f) { p -= 2.25f / 2.75f; return 7.5625f * p * p + 0.9375f; }
				p -= 2.625f / 2.75f;
				return 7.5625f * p * p + 0.984375f;
			default: return p;
		}
	}
}
