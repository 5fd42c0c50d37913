// Stand-in for the Unity engine (UnityEngine), which does not run here. It is not Unity and draws
// nothing: it holds only the members that the game's scripts and the example call, and runs them in
// Unity's order (Awake, OnEnable, Start, Update, coroutines, animation events, OnGUI, scene switches,
// OnDestroy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		private string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		private static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Only a GameObject can be copied in this stub, and a component argument throws
		/// InvalidCastException; Unity also accepts a component and clones its whole object.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object { return (T)(Object)Host.Clone((GameObject)(Object)original, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Clone((GameObject)original, position); }

		public static void Destroy(Object obj)
		{
			if (Dead(obj)) return;
			// Destruction here happens at once; Unity delays it to the end of the frame.
			if (obj is GameObject go) Host.DestroyTree(go);
			else if (obj is Component c && !(c is Transform)) { c.gameObject.components.Remove(c); c.destroyed = true; }
			else obj.destroyed = true;
		}

		/// <summary>
		/// A component argument throws InvalidCastException here; Unity also accepts a component
		/// and keeps its GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).keepOnLoad = true; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool selfActive = true, asset, keepOnLoad;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.objects.Add(this);
		}

		internal void Attach(Component c) { c.gameObject = this; components.Add(c); }

		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy { get { return selfActive && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Deactivating calls no OnDisable here, unlike Unity, which calls it on each enabled
		/// behaviour.
		/// </summary>
		public void SetActive(bool value)
		{
			if (selfActive == value) return;
			bool wasActive = activeInHierarchy;
			selfActive = value;
			if (value && activeInHierarchy && !asset && !Host.building) Host.Wake(this, true);
			if (!value && wasActive) Host.Sleep(this);
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T), true);
			Attach(c);
			if (!asset && !Host.building && activeInHierarchy) Host.Wake(this, true);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T t) return t;
			return default(T);
		}

		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy); }
		/// <summary>
		/// Only an exact name matches here; Unity also accepts a path with '/' separators.
		/// </summary>
		public static GameObject Find(string name) { return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		internal virtual void OnActivate() { }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field in this stub, so changing it calls neither OnEnable nor OnDisable as
		/// Unity's property does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) { Host.StartRoutine(this, routine); }
		public void StopCoroutine(IEnumerator routine) { Host.StopRoutine(routine); }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		public Vector3 position
		{
			// The parent's rotation and scale are ignored here; Unity applies them to the world
			// position.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Setting the parent keeps the world position, as Unity's parent property does.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForFixedUpdate { }

	public class AsyncOperation
	{
		internal int scene;
		public bool allowSceneActivation = true;
	}

	/// <summary>
	/// The engine's loop and world, driven by the host (the example or a test) in place of Unity's
	/// player: it runs frames, presses keys, taps colliders and clicks GUI buttons.
	/// </summary>
	public static class Host
	{
		private class Routine { public MonoBehaviour owner; public IEnumerator body; public double wake; public int wakeFrame; public bool stopped; }
		private class AnimationEvent { public Animator animator; public int frame; public double due; public string method; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		internal static readonly List<string> gui = new List<string>();
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		internal static bool building;
		internal static int frame, scene = -1;
		internal static double time;
		internal static float deltaTime;
		internal static string guiClick;
		private static readonly List<Routine> routines = new List<Routine>();
		private static readonly List<AnimationEvent> events = new List<AnimationEvent>();
		private static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Set by Application.Quit: the host ends.</summary>
		public static bool QuitRequested { get; private set; }
		public static int Scene { get { return scene; } }
		public static string SceneName { get { return scenes.TryGetValue(scene, out var s) ? s.Key : ""; } }
		/// <summary>The labels and buttons that OnGUI drew in the last frame.</summary>
		public static IReadOnlyList<string> GuiLabels { get { return gui; } }

		/// <summary>Active root objects in creation order.</summary>
		public static IEnumerable<GameObject> Roots() { return objects.Where(o => o.transform.parent == null && o.activeInHierarchy).ToList(); }

		/// <summary>Turns a built object into a prefab: it leaves the scene and is only copied.</summary>
		public static void Prefab(GameObject go)
		{
			foreach (GameObject o in Tree(go)) { o.asset = true; objects.Remove(o); }
		}

		public static void Press(KeyCode key) { pressed.Add(key); }
		public static void ClickGui(string text) { guiClick = text; }

		/// <summary>A mouse click on the object's collider: false when it has no enabled Collider2D.</summary>
		public static bool Tap(GameObject go)
		{
			Collider2D c = go.GetComponent<Collider2D>();
			if (c == null || !c.enabled || !go.activeInHierarchy) return false;
			Start();
			Send(go, "OnMouseDown", null);
			return true;
		}

		internal static void Quit() { QuitRequested = true; }

		/// <summary>Forgets every object, scene state and timer; tests start from here.</summary>
		public static void Reset()
		{
			foreach (GameObject o in objects.ToArray()) DestroyTree(o);
			objects.Clear(); routines.Clear(); events.Clear(); loads.Clear(); contacts.Clear();
			pressed.Clear(); down.Clear(); gui.Clear();
			frame = 0; time = 0; deltaTime = 0; scene = -1; guiClick = null; QuitRequested = false;
		}

		public static void Frame(float dt)
		{
			frame++;
			time += dt;
			deltaTime = dt;
			down.Clear();
			down.UnionWith(pressed);
			pressed.Clear();
			List<MonoBehaviour> live = Behaviours();
			Start(live);
			foreach (MonoBehaviour b in live)
				if (b.started && Runs(b)) Call(b, "Update", null);
			Physics(dt);
			foreach (Routine r in routines.ToArray())
			{
				if (r.stopped) continue;
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) r.stopped = true;
				else if (frame >= r.wakeFrame && time + 1e-6 >= r.wake) Step(r);
			}
			routines.RemoveAll(r => r.stopped);
			foreach (AnimationEvent e in events.OrderBy(e => e.due).ToArray())
			{
				if (frame <= e.frame || time + 1e-6 < e.due) continue;
				events.Remove(e);
				if (e.animator && e.animator.enabled && e.animator.gameObject.activeInHierarchy) Send(e.animator.gameObject, e.method, null);
			}
			gui.Clear();
			foreach (MonoBehaviour b in Behaviours()) if (Runs(b)) Call(b, "OnGUI", null);
			guiClick = null;
			AsyncOperation load = loads.FirstOrDefault(l => l.allowSceneActivation);
			if (load != null) Switch(load.scene);
		}

		/// <summary>Destroys the scene's objects, except those kept on load, and builds scene index.</summary>
		internal static void Switch(int index)
		{
			foreach (GameObject o in objects.ToArray())
				if (!o.keepOnLoad && o.transform.parent == null) DestroyTree(o);
			loads.Clear();
			contacts.Clear();
			scene = index;
			int first = objects.Count;
			building = true;
			try { scenes[index].Value(); } finally { building = false; }
			List<GameObject> built = objects.Skip(first).Where(o => o.transform.parent == null).ToList();
			foreach (GameObject o in built) if (o.activeInHierarchy) Wake(o, true);
		}

		/// <summary>
		/// Runs the Start that is due. A tap or click between frames calls it first, as Unity's input
		/// comes after Start.
		/// </summary>
		public static void Start(List<MonoBehaviour> live = null)
		{
			live = live ?? Behaviours();
			foreach (MonoBehaviour b in live)
				if (!b.started && Runs(b)) { b.started = true; Call(b, "Start", null); }
		}

		internal static GameObject Clone(GameObject original, Vector3? position)
		{
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			if (position.HasValue) copy.transform.position = position.Value;
			if (!building && copy.activeInHierarchy) Wake(copy, true);
			return copy;
		}

		private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name) { tag = source.tag, selfActive = source.selfActive };
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localScale = source.transform.localScale;
			go.transform.eulerAngles = source.transform.eulerAngles;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children.ToArray()) CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		/// <summary>
		/// Copies what Unity serializes: every field of the engine's own components, the public ones
		/// of the game's. References into the copied hierarchy point into the copy.
		/// </summary>
		private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			Assembly engine = typeof(Component).Assembly;
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && (f.IsPublic || t.Assembly == engine)) f.SetValue(to, Remap(f.GetValue(from), map));
		}

		private static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object n) ? n : o;
			if (value is Array a)
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}

		internal static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToArray())
				foreach (GameObject o in Tree(child.gameObject)) yield return o;
		}

		/// <summary>Awakes what has not been awoken in the active part of the tree, then activates it (OnEnable).</summary>
		internal static void Wake(GameObject go, bool activate)
		{
			foreach (GameObject o in Tree(go).ToList())
			{
				if (!o.activeInHierarchy) continue;
				foreach (Component c in o.components.ToArray())
					if (!c.awoken && !o.destroyed) { c.awoken = true; Call(c, "Awake", null); }
				if (activate) foreach (Component c in o.components.ToArray())
					{
						c.OnActivate();
						if (c is Behaviour b && b.enabled) Call(c, "OnEnable", null);
					}
			}
		}

		/// <summary>Deactivation stops the coroutines of the tree's behaviours.</summary>
		internal static void Sleep(GameObject go)
		{
			var tree = new HashSet<GameObject>(Tree(go));
			foreach (Routine r in routines) if (tree.Contains(r.owner.gameObject)) r.stopped = true;
		}

		internal static void DestroyTree(GameObject go)
		{
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			foreach (GameObject o in Tree(go).ToList())
			{
				o.destroyed = true;
				foreach (Component c in o.components)
				{
					if (c.awoken) Call(c, "OnDestroy", null);
					c.destroyed = true;
				}
				objects.Remove(o);
			}
		}

		private static List<MonoBehaviour> Behaviours()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		private static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		internal static void StopRoutine(IEnumerator body)
		{
			foreach (Routine r in routines) if (r.body == body) r.stopped = true;
		}

		private static void Step(Routine r)
		{
			if (!r.body.MoveNext()) { r.stopped = true; return; }
			r.wakeFrame = frame + 1;
			r.wake = r.body.Current is WaitForSeconds w ? time + w.seconds : 0;
		}

		/// <summary>Schedules the events bound to the state; they are sent on later frames.</summary>
		internal static void Schedule(Animator animator, IEnumerable<KeyValuePair<float, string>> clip)
		{
			events.RemoveAll(e => e.animator == animator);
			foreach (KeyValuePair<float, string> e in clip)
				events.Add(new AnimationEvent { animator = animator, frame = frame, due = time + e.Key, method = e.Value });
		}

		/// <summary>Moves the bodies and sends OnCollisionEnter2D when a body's collider first touches another.</summary>
		private static void Physics(float dt)
		{
			List<Collider2D> colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
			foreach (Rigidbody2D body in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody2D>()).ToList())
			{
				body.transform.position = body.transform.position + (Vector3)(body.velocity * dt);
				body.velocity = body.velocity * Math.Max(0f, 1f - body.drag * dt);
				Collider2D own = body.GetComponent<Collider2D>();
				if (own == null) continue;
				foreach (Collider2D other in colliders)
				{
					if (other.gameObject == body.gameObject) continue;
					Vector3 d = other.transform.position - own.transform.position;
					bool touching = Math.Sqrt(d.x * d.x + d.y * d.y) <= own.radius + other.radius;
					if (!touching) { contacts.Remove((own, other)); continue; }
					if (!contacts.Add((own, other))) continue;
					Send(body.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject });
					Send(other.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = body.gameObject });
				}
			}
		}

		/// <summary>Calls the method of that name, with its argument if it takes one, on each behaviour of the object.</summary>
		internal static void Send(GameObject go, string method, object arg)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) Call(b, method, arg);
		}

		private static void Call(Component c, string method, object arg)
		{
			if (c.destroyed) return;
			Type type = c.GetType();
			if (!methods.TryGetValue((type, method), out MethodInfo m))
			{
				m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
				methods[(type, method)] = m;
			}
			if (m == null) return;
			try { m.Invoke(c, arg == null ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Console.WriteLine("error: " + type.Name + "." + method + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
		}
	}
}
