// Turns typed commands into what the engine does for a player: frames of game time, taps on
// colliders, button clicks, the back key, and a look at what the scene shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Commands
{
	const float Step = 0.05f;
	/// <summary>Game time run after each tap, click or key: two frames, so what it opened has started.</summary>
	const float AfterAction = 2 * Step;
	static int shownScene = -1;

	/// <summary>Registers the scenes and opens scene 0, as the player starts the game.</summary>
	public static void Start()
	{
		Scenes.Register();
		shownScene = -1;
		SceneManager.LoadScene(0);
		Announce();
	}

	public static void Run(string line)
	{
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string rest = string.Join(" ", words.Skip(1));
		try
		{
			switch (words[0])
			{
			case "wait": Wait(float.Parse(rest, CultureInfo.InvariantCulture)); break;
			case "tap":
				GameObject target = Find(rest);
				if (target == null) Console.WriteLine("no such object: " + rest);
				else if (!Host.Tap(target)) Console.WriteLine(rest + " has no enabled collider");
				else Wait(AfterAction);
				break;
			case "click": Click(words.Skip(1).ToArray()); break;
			case "key":
				if (rest != "escape") { Console.WriteLine("unknown key: " + rest); break; }
				Host.Press(KeyCode.Escape);
				Wait(AfterAction);
				break;
			case "scene":
				SceneManager.LoadScene(int.Parse(rest));
				Announce();
				Wait(AfterAction);
				break;
			case "show": Console.Write(Show(rest)); break;
			default: Console.WriteLine("unknown command: " + words[0]); break;
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("error: " + e.Message);
		}
	}

	/// <summary>Runs frames for that much game time: 0.05 s each, or 2000 frames for a long wait.</summary>
	static void Wait(float seconds)
	{
		int frames = Math.Min(2000, Math.Max(1, (int)Math.Ceiling(seconds / Step)));
		for (int i = 0; i < frames && !Host.QuitRequested; i++)
		{
			Host.Frame(seconds / frames);
			Announce();
		}
		if (Host.QuitRequested) Console.WriteLine("== quit");
	}

	static void Announce()
	{
		if (Host.Scene == shownScene) return;
		shownScene = Host.Scene;
		Console.WriteLine("== scene " + Host.Scene + " " + Host.SceneName);
	}

	/// <summary>
	/// "NAME" alone is a pointer click or the GUI button of that text; "NAME METHOD [NUMBER]" is a
	/// button's OnClick entry: that public method on the component of NAME that has it.
	/// </summary>
	static void Click(string[] words)
	{
		string whole = string.Join(" ", words);
		Host.Start();
		GameObject target = Find(whole);
		if (target != null && target.GetComponent<IPointerClickHandler>() != null)
		{
			foreach (IPointerClickHandler handler in target.GetComponents<IPointerClickHandler>()) handler.OnPointerClick(new PointerEventData());
			Wait(AfterAction);
			return;
		}
		if (Host.GuiLabels.Contains("[" + whole + "]"))
		{
			Host.ClickGui(whole);
			Wait(AfterAction);
			return;
		}
		bool hasNumber = words.Length >= 3 && int.TryParse(words[words.Length - 1], out int number);
		int methodAt = words.Length - (hasNumber ? 2 : 1);
		if (methodAt < 1) { Console.WriteLine("no such object or button: " + whole); return; }
		string name = string.Join(" ", words.Take(methodAt)), method = words[methodAt];
		target = Find(name);
		if (target == null) { Console.WriteLine("no such object: " + name); return; }
		foreach (MonoBehaviour b in target.GetComponents<MonoBehaviour>())
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, hasNumber ? new[] { typeof(int) } : Type.EmptyTypes);
			if (m == null) continue;
			try { m.Invoke(b, hasNumber ? new object[] { int.Parse(words[words.Length - 1]) } : null); }
			catch (TargetInvocationException e) { Console.WriteLine("error: " + e.InnerException.Message); }
			Wait(AfterAction);
			return;
		}
		Console.WriteLine("no such method on " + name + ": " + method);
	}

	static IEnumerable<GameObject> Active(GameObject go)
	{
		yield return go;
		for (int i = 0; i < go.transform.childCount; i++)
		{
			GameObject child = go.transform.GetChild(i).gameObject;
			if (child.activeSelf) foreach (GameObject o in Active(child)) yield return o;
		}
	}

	/// <summary>An active object by name; NAME#K is the K-th of that name, counted from 1.</summary>
	public static GameObject Find(string name)
	{
		int k = 1, hash = name.LastIndexOf('#');
		if (hash > 0 && int.TryParse(name.Substring(hash + 1), out k)) name = name.Substring(0, hash);
		else k = 1;
		return Host.Roots().SelectMany(Active).Where(o => o.name == name).Skip(k - 1).FirstOrDefault();
	}

	/// <summary>The active objects, or NAME's subtree, with what each shows; then the GUI labels.</summary>
	public static string Show(string name)
	{
		var text = new StringBuilder();
		if (name.Length > 0)
		{
			GameObject go = Find(name);
			if (go == null) return "no such object: " + name + "\n";
			Describe(go, 0, text);
			return text.ToString();
		}
		foreach (GameObject root in Host.Roots()) Describe(root, 0, text);
		foreach (string label in Host.GuiLabels) text.Append("gui: " + label + "\n");
		return text.ToString();
	}

	static void Describe(GameObject go, int depth, StringBuilder text)
	{
		text.Append(new string(' ', depth * 2) + go.name);
		if (go.transform.parent == null && go.transform.position != new Vector3(0, 0, 0)) text.Append(" at " + go.transform.position);
		if (go.transform.eulerAngles != new Vector3(0, 0, 0)) text.Append(" turned " + go.transform.eulerAngles);
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is Text t) text.Append(" \"" + t.text + "\"");
			if (c is Image i) text.Append(" fill=" + i.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) + (i.sprite ? " sprite=" + i.sprite.name : ""));
			if (c is SpriteRenderer r && r.sprite) text.Append(" sprite=" + r.sprite.name);
			if (c is Animator a && a.currentState != null) text.Append(" [" + a.currentState + "]");
			if (c is AudioSource s) text.Append(s.isPlaying ? " (sound on)" : " (sound off)");
		}
		text.Append("\n");
		for (int n = 0; n < go.transform.childCount; n++)
		{
			GameObject child = go.transform.GetChild(n).gameObject;
			if (child.activeSelf) Describe(child, depth + 1, text);
		}
	}
}
