/*
 * Stand-in for the iTween tween plug-in: MoveTo, MoveFrom, FadeTo (a GUITexture's alpha) and
 * ScaleFrom really move, fade or scale the object over "time" seconds (1 by default) after
 * "delay", linearly; ease types are accepted and not shaped. "local" moves the local position.
 */
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	string kind;
	bool local;
	float time, delay, elapsed;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		// An odd count silently drops the last key here, while iTween's Hash logs an error and
		// returns null.
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Add(target, args, "move", false); }
	public static void MoveFrom(GameObject target, Hashtable args) { Add(target, args, "move", true); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Add(target, args, "scale", true); }
	public static void FadeTo(GameObject target, Hashtable args) { Add(target, args, "fade", false); }

	static float Get(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : otherwise;
	}

	static void Add(GameObject target, Hashtable args, string kind, bool fromGiven)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.local = args.ContainsKey("local") && (bool)args["local"];
		tween.time = Get(args, "time", 1);
		tween.delay = Get(args, "delay", 0);
		Vector3 now = tween.Value;
		Vector3 given = kind == "fade" ? new Vector3(Get(args, "alpha", now.x), 0, 0)
			: new Vector3(Get(args, "x", now.x), Get(args, "y", now.y), Get(args, "z", now.z));
		tween.from = fromGiven ? given : now;
		tween.to = fromGiven ? now : given;
		if (fromGiven) tween.Value = given;
	}

	Vector3 Value
	{
		get
		{
			if (kind == "fade") return new Vector3(guiTexture.color.a, 0, 0);
			if (kind == "scale") return transform.localScale;
			return local ? transform.localPosition : transform.position;
		}
		set
		{
			if (kind == "fade") { Color c = guiTexture.color; c.a = value.x; guiTexture.color = c; }
			else if (kind == "scale") transform.localScale = value;
			else if (local) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		float done = time > 0 ? Mathf.Clamp((elapsed - delay) / time, 0, 1) : 1;
		Value = Vector3.Lerp(from, to, done);
		// iTween itself destroys a finished tween component; here it stays, only disabled.
		if (done >= 1) enabled = false;
	}
}
