// Stands in for the iTween tween library (not served by any registry): a small working replacement
// written from the scripts' calls, only the calls the scripts make: Hash, MoveTo, MoveBy, RotateBy,
// ScaleTo, ShakePosition, Stop and EaseType. A tween is an iTween component on its target; it steps in
// Update with Time.deltaTime, waits out its delay, reads its start value when it starts, sets the exact
// final value at the end, sends oncomplete and removes itself. pingPong loops run until stopped.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInSine, easeOutSine, easeInOutSine, easeInBack, easeOutBack, easeInOutBack, easeOutElastic, easeOutExpo, easeInOutExpo }

	enum Kind { MoveTo, MoveBy, RotateBy, ScaleTo, Shake }

	Kind kind;
	float time = 1f, delay, elapsed, applied;
	EaseType ease = EaseType.easeOutExpo; // iTween's default curve
	bool pingPong, isLocal, started, stopped, backward;
	Vector3 from, to, amount;
	string onComplete;
	GameObject onCompleteTarget;

	/// <summary>Builds the argument table from key/value pairs; keys match case-insensitively.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.MoveTo, args); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, Kind.MoveBy, args); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, Kind.RotateBy, args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.ScaleTo, args); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, Kind.Shake, args); }

	/// <summary>Removes every tween on the object; none of them steps again or completes.</summary>
	public static void Stop(GameObject target)
	{
		if (target == null)
			return;
		foreach (iTween t in target.GetComponents<iTween>())
		{
			if (t.stopped)
				continue;
			t.stopped = true;
			Destroy(t);
		}
	}

	static void Launch(GameObject target, Kind kind, Hashtable args)
	{
		if (target == null)
			return;
		Hashtable h = new Hashtable(args ?? new Hashtable(), StringComparer.OrdinalIgnoreCase);
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		if (h.ContainsKey("time")) t.time = Convert.ToSingle(h["time"]);
		if (h.ContainsKey("delay")) t.delay = Convert.ToSingle(h["delay"]);
		if (h.ContainsKey("islocal")) t.isLocal = Convert.ToBoolean(h["islocal"]);
		if (h.ContainsKey("position")) t.to = (Vector3)h["position"];
		if (h.ContainsKey("scale")) t.to = (Vector3)h["scale"];
		t.amount = new Vector3(Number(h, "x"), Number(h, "y"), Number(h, "z"));
		object e = h["easetype"];
		if (e is EaseType)
			t.ease = (EaseType)e;
		else if (e != null && Enum.TryParse(e.ToString(), true, out EaseType named))
			t.ease = named;
		if (kind == Kind.Shake)
			t.ease = EaseType.linear;
		object loop = h["looptype"];
		t.pingPong = loop != null && string.Equals(loop.ToString(), "pingPong", StringComparison.OrdinalIgnoreCase);
		t.onComplete = h["oncomplete"] as string;
		t.onCompleteTarget = h["oncompletetarget"] as GameObject;
	}

	static float Number(Hashtable h, string key)
	{
		return h.ContainsKey(key) ? Convert.ToSingle(h[key]) : 0f;
	}

	Vector3 Position
	{
		get { return isLocal ? transform.localPosition : transform.position; }
		set { if (isLocal) transform.localPosition = value; else transform.position = value; }
	}

	void Begin()
	{
		started = true;
		switch (kind)
		{
			case Kind.MoveTo: from = Position; break;
			case Kind.MoveBy: from = Position; to = from + amount; break;
			case Kind.ScaleTo: from = transform.localScale; break;
			case Kind.Shake: from = Position; break;
		}
	}

	void Update()
	{
		if (stopped)
			return;
		if (delay > 0f)
		{
			delay -= Time.deltaTime;
			if (delay > 1e-5f)
				return;
		}
		if (!started)
			Begin();
		elapsed += Time.deltaTime;
		bool legEnd = time <= 0f || elapsed >= time - 1e-5f;
		float p = legEnd ? 1f : Mathf.Clamp01(elapsed / time);
		float v = legEnd ? 1f : Ease(ease, p);
		if (backward)
			v = legEnd ? 0f : Ease(ease, 1f - p);
		Apply(v, p, legEnd);
		if (!legEnd)
			return;
		if (pingPong)
		{
			backward = !backward;
			elapsed = 0f;
			return;
		}
		stopped = true;
		Destroy(this);
		if (!string.IsNullOrEmpty(onComplete))
			(onCompleteTarget != null ? onCompleteTarget : gameObject).SendMessage(onComplete);
	}

	void Apply(float v, float p, bool end)
	{
		switch (kind)
		{
			case Kind.MoveTo:
			case Kind.MoveBy:
				Position = end ? (backward ? from : to) : from + (to - from) * v;
				break;
			case Kind.ScaleTo:
				transform.localScale = end ? to : from + (to - from) * v;
				break;
			case Kind.RotateBy:
				// Whole turns about the object's own axes, applied as the change since the last step.
				transform.Rotate(amount * (360f * (v - applied)));
				applied = v;
				break;
			case Kind.Shake:
				float left = 1f - p;
				Position = end ? from : from + new Vector3(
					Shake(amount.x * left), Shake(amount.y * left), Shake(amount.z * left));
				break;
		}
	}

	static float Shake(float a)
	{
		return a == 0f ? 0f : UnityEngine.Random.Range(-a, a);
	}

	/// <summary>Progress along the named curve for t in 0..1 (the back and elastic curves overshoot).</summary>
	static float Ease(EaseType type, float t)
	{
		const float s = 1.70158f;
		float hp = Mathf.PI / 2f;
		switch (type)
		{
			case EaseType.easeInSine: return 1f - Mathf.Cos(t * hp);
			case EaseType.easeOutSine: return Mathf.Sin(t * hp);
			case EaseType.easeInOutSine: return (1f - Mathf.Cos(t * Mathf.PI)) / 2f;
			case EaseType.easeInBack: return t * t * ((s + 1f) * t - s);
			case EaseType.easeOutBack: { float u = t - 1f; return u * u * ((s + 1f) * u + s) + 1f; }
			case EaseType.easeInOutBack:
			{
				float s2 = s * 1.525f, u = t * 2f;
				if (u < 1f)
					return u * u * ((s2 + 1f) * u - s2) / 2f;
				u -= 2f;
				return (u * u * ((s2 + 1f) * u + s2) + 2f) / 2f;
			}
			case EaseType.easeOutElastic:
				if (t <= 0f || t >= 1f) return t <= 0f ? 0f : 1f;
				return Mathf.Pow(2f, -10f * t) * Mathf.Sin((t * 10f - 0.75f) * (2f * Mathf.PI / 3f)) + 1f;
			case EaseType.easeOutExpo:
				return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
			case EaseType.easeInOutExpo:
				if (t <= 0f || t >= 1f) return t <= 0f ? 0f : 1f;
				return t < 0.5f ? Mathf.Pow(2f, 20f * t - 10f) / 2f : (2f - Mathf.Pow(2f, -20f * t + 10f)) / 2f;
			default: return t;
		}
	}
}
