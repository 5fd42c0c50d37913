// Stand-in for iTween, the third-party tween script, which no package registry serves: a small
// working replacement for the calls the game makes (MoveTo along a path, MoveBy and RotateBy with
// delay and pingPong loops), with linear easing.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private Vector3[] path;
	private Vector3 from, by;
	private bool rotate, pingPong;
	private float duration = 1f, delay, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>Moves from the object's position through the "path" nodes over "time" seconds.</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		var nodes = new List<Vector3> { target.transform.position };
		nodes.AddRange((Vector3[])args["path"]);
		Begin(target, args).path = nodes.ToArray();
	}

	/// <summary>Moves by "x" units.</summary>
	public static void MoveBy(GameObject target, Hashtable args) { Begin(target, args); }

	/// <summary>Rotates by "x" turns about the x axis.</summary>
	public static void RotateBy(GameObject target, Hashtable args) { Begin(target, args).rotate = true; }

	private static iTween Begin(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.by = new Vector3(Number(args, "x", 0f), 0f, 0f);
		tween.duration = Number(args, "time", 1f);
		tween.delay = Number(args, "delay", 0f);
		tween.pingPong = "pingPong".Equals(args["loopType"]);
		return tween;
	}

	private static float Number(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		float t = (elapsed - delay) / duration;
		if (pingPong) { t %= 2f; if (t > 1f) t = 2f - t; }
		else t = Math.Min(t, 1f);
		if (path != null) transform.position = Along(t);
		else if (rotate) transform.eulerAngles = by * (360f * t);
		else transform.position = from + by * t;
		if (!pingPong && t >= 1f) Destroy(this);
	}

	private Vector3 Along(float t)
	{
		float total = 0f;
		for (int i = 1; i < path.Length; i++) total += (path[i] - path[i - 1]).magnitude;
		float left = total * t;
		for (int i = 1; i < path.Length; i++)
		{
			float leg = (path[i] - path[i - 1]).magnitude;
			if (left <= leg && leg > 0f) return path[i - 1] + (path[i] - path[i - 1]) * (left / leg);
			left -= leg;
		}
		return path[path.Length - 1];
	}
}

/// <summary>A named path of nodes placed in a scene; GetPath finds it by name.</summary>
public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();
	private static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

	void Awake() { paths[pathName] = this; }

	public static Vector3[] GetPath(string requestedName)
	{
		return paths.TryGetValue(requestedName, out iTweenPath p) && p ? p.nodes.ToArray() : null;
	}
}
