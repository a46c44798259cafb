// Replacement for iTween: moves, turns and scales a GameObject over time; each running tween is a component on it.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeOutExpo,
	}

	public enum LoopType
	{
		none,
	}

	enum Kind
	{
		Move,
		Rotate,
		Scale,
	}

	Kind kind;
	bool isLocal;
	Vector3 from;
	Vector3 to;
	float time;
	float delay;
	float elapsed;
	string onComplete;
	GameObject onCompleteTarget;
	object onCompleteParams;
	bool stopped;

	/// <summary>Keys: position (Vector3 or Transform), islocal, time, delay, easetype, oncomplete, oncompletetarget, oncompleteparams.</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Move, args);
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		Hashtable args = new Hashtable();
		args["scale"] = scale;
		args["time"] = time;
		Launch(target, Kind.Scale, args);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Scale, args);
	}

	/// <summary>Turns to the Euler angles the short way round; a time of 0 turns at once.</summary>
	public static void RotateTo(GameObject target, Vector3 rotation, float time)
	{
		Hashtable args = new Hashtable();
		args["rotation"] = rotation;
		args["time"] = time;
		Launch(target, Kind.Rotate, args);
	}

	/// <summary>Called every frame: turns a step of deltaTime/time toward the angles (all the way when time is 0).</summary>
	public static void RotateUpdate(GameObject target, Vector3 rotation, float time)
	{
		Transform t = target.transform;
		float step = (time > 0f) ? Mathf.Clamp01(Time.deltaTime / time) : 1f;
		t.eulerAngles = TurnToward(t.eulerAngles, rotation, step);
	}

	/// <summary>Ends every tween on target where it stands, without its oncomplete.</summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			tween.stopped = true;
			Destroy(tween);
		}
	}

	/// <summary>An editor drawing aid; there is no editor view to draw into.</summary>
	public static void DrawPath(Vector3[] path, Color color)
	{
	}

	static void Launch(GameObject target, Kind kind, Hashtable raw)
	{
		// Keys are read without regard to case ("Position" and "position" are the same).
		Hashtable args = new Hashtable();
		foreach (DictionaryEntry e in raw) args[e.Key.ToString().ToLower()] = e.Value;

		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.isLocal = args["islocal"] is bool && (bool)args["islocal"];
		tween.time = (args["time"] != null) ? System.Convert.ToSingle(args["time"]) : 1f;
		tween.delay = (args["delay"] != null) ? System.Convert.ToSingle(args["delay"]) : 0f;
		tween.onComplete = args["oncomplete"] as string;
		tween.onCompleteTarget = args["oncompletetarget"] as GameObject;
		tween.onCompleteParams = args["oncompleteparams"];
		tween.from = tween.Read();

		string key = (kind == Kind.Move) ? "position" : (kind == Kind.Scale) ? "scale" : "rotation";
		object dest = args[key];
		Transform destTrans = dest as Transform;
		if (destTrans != null)
		{
			tween.to = ReadFrom(destTrans, kind, tween.isLocal);
		}
		else
		{
			tween.to = (dest != null) ? (Vector3)dest : tween.from;
		}
		if (kind == Kind.Rotate) tween.to = TurnToward(tween.from, tween.to, 1f);

		if (tween.time <= 0f && tween.delay <= 0f) tween.Finish();
	}

	void Update()
	{
		if (stopped) return;
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		float t = (time > 0f) ? (elapsed - delay) / time : 1f;
		if (t >= 1f)
		{
			Finish();
			return;
		}
		// easeOutExpo: fast at first, slowing toward the end.
		float eased = 1f - (float)System.Math.Pow(2.0, -10.0 * t);
		Write(Vector3.Lerp(from, to, eased));
	}

	void Finish()
	{
		Write(to);
		stopped = true;
		Destroy(this);
		if (string.IsNullOrEmpty(onComplete)) return;
		GameObject receiver = (onCompleteTarget != null) ? onCompleteTarget : gameObject;
		if (onCompleteParams != null) receiver.SendMessage(onComplete, onCompleteParams, SendMessageOptions.DontRequireReceiver);
		else receiver.SendMessage(onComplete, SendMessageOptions.DontRequireReceiver);
	}

	Vector3 Read()
	{
		return ReadFrom(transform, kind, isLocal);
	}

	static Vector3 ReadFrom(Transform t, Kind kind, bool local)
	{
		if (kind == Kind.Scale) return t.localScale;
		if (kind == Kind.Rotate) return local ? t.localEulerAngles : t.eulerAngles;
		return local ? t.localPosition : t.position;
	}

	void Write(Vector3 v)
	{
		Transform t = transform;
		if (kind == Kind.Scale) t.localScale = v;
		else if (kind == Kind.Rotate && isLocal) t.localEulerAngles = v;
		else if (kind == Kind.Rotate) t.eulerAngles = v;
		else if (isLocal) t.localPosition = v;
		else t.position = v;
	}

	/// <summary>Each angle moved the fraction step of the short way from a to b.</summary>
	static Vector3 TurnToward(Vector3 a, Vector3 b, float step)
	{
		return new Vector3(a.x + Delta(a.x, b.x) * step, a.y + Delta(a.y, b.y) * step, a.z + Delta(a.z, b.z) * step);
	}

	static float Delta(float a, float b)
	{
		float d = (b - a) % 360f;
		if (d > 180f) d -= 360f;
		if (d < -180f) d += 360f;
		return d;
	}
}
