// Stand-in for the Unity engine (UnityEngine), continued: the components, values and services that
// the game's scripts call, each doing only what the scripts rely on. There is no renderer and no
// real physics engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public enum KeyCode { Escape }

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		/// <summary>Equal when closer than 1e-5, as Unity compares vectors.</summary>
		public static bool operator ==(Vector3 a, Vector3 b) { Vector3 d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object other) { return other is Vector3 v && this == v; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float length = d.magnitude;
			return length <= maxDistanceDelta || length == 0f ? target : current + d * (maxDistanceDelta / length);
		}

		public override string ToString() { return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ")"; }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) { t = Math.Clamp(t, 0f, 1f); return a + (b - a) * t; }
	}

	public static class Time
	{
		public static float time { get { return (float)Host.time; } }
		public static float deltaTime { get { return Host.deltaTime; } }
	}

	public static class Input
	{
		/// <summary>True in the frame after the host pressed the key.</summary>
		public static bool GetKeyDown(KeyCode key) { return Host.down.Contains(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static string loadedLevelName { get { return Host.SceneName; } }
		public static void LoadLevel(int index) { LoadLevelAsync(index); }
		public static AsyncOperation LoadLevelAsync(string name) { return LoadLevelAsync(SceneManagement.SceneManager.IndexOf(name)); }

		/// <summary>The switch happens at the end of the frame in which activation is allowed.</summary>
		public static AsyncOperation LoadLevelAsync(int index)
		{
			var operation = new AsyncOperation { scene = index };
			Host.loads.Add(operation);
			return operation;
		}

		public static void Quit() { Host.Quit(); }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	/// <summary>Kept in a JSON file so that progress survives a restart; FilePath moves it (tests).</summary>
	public static class PlayerPrefs
	{
		private class Store { public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>(); public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>(); }
		private static Store store;
		private static string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "flower-garden", "playerprefs.json");

		public static string FilePath { get { return filePath; } set { filePath = value; store = null; } }

		private static Store Data
		{
			get
			{
				if (store == null) store = File.Exists(filePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(filePath)) : new Store();
				return store;
			}
		}

		private static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
			File.WriteAllText(filePath, JsonSerializer.Serialize(store));
		}

		public static int GetInt(string key, int defaultValue = 0) { return Data.ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { Data.ints[key] = value; Save(); }
		public static string GetString(string key, string defaultValue = "") { return Data.strings.TryGetValue(key, out string v) ? v : defaultValue; }
		public static void SetString(string key, string value) { Data.strings[key] = value; Save(); }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		/// <summary>Reads Resources/path.* beside the program as a TextAsset, or gives null.</summary>
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			foreach (string file in Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0])
				if (Path.GetFileNameWithoutExtension(file) == path) return new TextAsset { name = path, text = File.ReadAllText(file) };
			return null;
		}
	}

	/// <summary>A named blank placeholder: there is no art.</summary>
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	/// <summary>
	/// Keeps the state that was played. The host binds animation events to a state with the time in
	/// the clip at which each is sent; they reach the animator's object on a later frame.
	/// </summary>
	public class Animator : Behaviour
	{
		public string defaultState;
		private Dictionary<string, List<KeyValuePair<float, string>>> clips = new Dictionary<string, List<KeyValuePair<float, string>>>();
		private string state;

		public string currentState { get { return state; } }

		public void Bind(string stateName, float time, string method)
		{
			if (!clips.ContainsKey(stateName)) clips[stateName] = new List<KeyValuePair<float, string>>();
			clips[stateName].Add(new KeyValuePair<float, string>(time, method));
		}

		public void Play(string stateName)
		{
			state = stateName;
			Host.Schedule(this, clips.TryGetValue(stateName, out var clip) ? clip : new List<KeyValuePair<float, string>>());
		}

		internal override void OnActivate() { if (defaultState != null) Play(defaultState); }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
	}

	/// <summary>Plays for duration seconds from its activation.</summary>
	public class ParticleSystem : Component
	{
		private float duration = 1f;
		private double startTime;
		public bool isPlaying { get { return Host.time < startTime + duration; } }
		internal override void OnActivate() { startTime = Host.time; }
	}

	/// <summary>A circle of the given radius for contacts.</summary>
	public class Collider2D : Behaviour
	{
		public float radius = 0.5f;
	}

	/// <summary>No gravity; a force acts for one 0.02 s physics step and drag slows the body.</summary>
	public class Rigidbody2D : Component
	{
		internal Vector2 velocity;
		internal float drag = 1f;
		public void AddForce(Vector2 force) { velocity = velocity + force * 0.02f; }
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	/// <summary>OnGUI draws into the host's list of labels; a button is true when the host clicked its text.</summary>
	public static class GUILayout
	{
		public static void Label(string text) { Host.gui.Add(text); }

		public static bool Button(string text)
		{
			Host.gui.Add("[" + text + "]");
			if (Host.guiClick != text) return false;
			Host.guiClick = null;
			return true;
		}

		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip) { }
	}

	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
		#pragma warning disable 0169
		private int m_TangentMode;
		#pragma warning restore 0169
		public Keyframe(float time, float value) : this() { this.time = time; this.value = value; }
	}

	public class AnimationCurve
	{
		private readonly List<Keyframe> list;
		public AnimationCurve(params Keyframe[] keys) { list = new List<Keyframe>(keys); }
		public Keyframe[] keys { get { return list.ToArray(); } }
		public int length { get { return list.Count; } }
		public Keyframe this[int index] { get { return list[index]; } }
		public int MoveKey(int index, Keyframe key) { list[index] = key; return index; }

		/// <summary>
		/// Sets both tangents to the mean of the slopes to the neighbouring keys (the one slope at an
		/// end), pulled toward flat by weight.
		/// </summary>
		public void SmoothTangents(int index, float weight)
		{
			var slopes = new List<float>();
			if (index > 0) slopes.Add((list[index].value - list[index - 1].value) / (list[index].time - list[index - 1].time));
			if (index + 1 < list.Count) slopes.Add((list[index + 1].value - list[index].value) / (list[index + 1].time - list[index].time));
			float tangent = slopes.Count == 0 ? 0f : (1f - weight) * (slopes[0] + slopes[slopes.Count - 1]) / 2f;
			Keyframe key = list[index];
			key.inTangent = key.outTangent = tangent;
			list[index] = key;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>The host registers each scene's builder here, by index and name.</summary>
	public static class SceneManager
	{
		public static void AddScene(int index, string name, System.Action build) { Host.scenes[index] = new KeyValuePair<string, System.Action>(name, build); }
		public static int IndexOf(string name) { foreach (var s in Host.scenes) if (s.Value.Key == name) return s.Key; return -1; }
		/// <summary>Opens the scene at once, as the editor's Play does.</summary>
		public static void LoadScene(int index) { Host.Switch(index); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text = ""; }
	public class Image : Behaviour { public Sprite sprite; public float fillAmount = 1f; }
	public class Button : Behaviour { }
	public class GraphicRaycaster : Behaviour { }
	public class Outline : Behaviour { public Vector2 effectDistance; }
}

namespace UnityEngine.EventSystems
{
	public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
	public class PointerEventData { }

	/// <summary>The host only taps colliders, so the pointer is never over a UI object.</summary>
	public class EventSystem
	{
		public static EventSystem current { get; } = new EventSystem();
		public bool IsPointerOverGameObject() { return false; }
	}
}
