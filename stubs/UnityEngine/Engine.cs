// Stand-in for the Unity engine: the scene, the frame loop, coroutines, input, PlayerPrefs and Application.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal float wakeTime;
		internal int wakeFrame;
		internal Coroutine waitFor;
		internal bool done;
	}

	/// <summary>
	/// Drives the scene the way the engine's player loop does; the example builds scenes and runs frames through it.
	/// </summary>
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>The scene's prefabs (with their children), found by name for Network.Instantiate from the other side.</summary>
		internal static readonly List<GameObject> prefabs = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly HashSet<(Component, Component)> touching = new HashSet<(Component, Component)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static bool building;
		internal static object pendingLevel;
		internal static bool quit;

		/// <summary>Builds the scene for a level number or name; set by the example.</summary>
		public static Action<object> sceneBuilder;
		/// <summary>Runs at the start of each frame, before Start; the network stand-in handles its messages here.</summary>
		public static Action beforeFrame;
		public static string sceneName = "";
		public static bool quitRequested { get { return quit; } }

		// Mouse work queued by the example for the next frames.
		static GameObject clickTarget, dragObject, dragTarget;
		static int dragStep;

		/// <summary>Clears everything and reads PlayerPrefs again, as a fresh start of the program.</summary>
		public static void Reset()
		{
			MasterServer.UnregisterHost();
			Network.Disconnect();
			ClearScene();
			Time.time = 0;
			Time.frameCount = 0;
			quit = false;
			pendingLevel = null;
			PlayerPrefs.Load();
		}

		/// <summary>Clears the scene, builds the requested one, then wakes its objects.</summary>
		public static void LoadScene(object level)
		{
			ClearScene();
			building = true;
			try { sceneBuilder(level); }
			finally { building = false; }
			foreach (GameObject g in new List<GameObject>(objects))
				if (g.inScene && g.transform.parent == null && g.activeInHierarchy) Wake(g);
		}

		static void ClearScene()
		{
			foreach (GameObject g in objects) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
			objects.Clear();
			prefabs.Clear();
			coroutines.Clear();
			touching.Clear();
			destroyQueue.Clear();
			GUI.Clear();
			clickTarget = dragObject = dragTarget = null;
		}

		/// <summary>Takes the object and its children out of the scene: it becomes a prefab.</summary>
		public static GameObject Prefab(GameObject g)
		{
			objects.Remove(g);
			prefabs.Add(g);
			g.inScene = false;
			foreach (Transform child in g.transform) Prefab(child.gameObject);
			return g;
		}

		internal static void Wake(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour b) Awake(b);
			foreach (Transform child in g.transform)
				if (child.gameObject.activeSelf) Wake(child.gameObject);
		}

		internal static void Awake(MonoBehaviour b)
		{
			if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
			Send(b, "OnEnable");
		}

		internal static GameObject Copy(GameObject source, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			bool wasBuilding = building;
			building = true;
			GameObject copy;
			try { copy = CopyTree(source, map, null); }
			finally { building = wasBuilding; }
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var pair in map)
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, pair.Value, map);
			if (!building && copy.activeInHierarchy) Wake(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map, Transform parent)
		{
			var copy = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
			map[source] = copy;
			Transform t = copy.transform;
			map[source.transform] = t;
			t.localPosition = source.transform.localPosition;
			t.localRotation = source.transform.localRotation;
			t.localScale = source.transform.localScale;
			if (parent != null) { t.parent = parent; t.localPosition = source.transform.localPosition; t.localRotation = source.transform.localRotation; }
			foreach (Component c in source.components)
				if (!(c is Transform)) map[c] = copy.AddComponent(c.GetType());
			foreach (Transform child in source.transform) CopyTree(child.gameObject, map, t);
			return copy;
		}

		/// <summary>
		/// Copies only public fields, so the clone's private fields keep their defaults, and a list
		/// or other object field is shared with the source; Unity's Instantiate also copies private
		/// serialized fields and gives the clone its own lists.
		/// </summary>
		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type type = from.GetType(); type != typeof(Component) && type != null; type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(from);
					if (value is Object o && map.TryGetValue(o, out Object mapped)) value = mapped;
					else if (value is Array array)
					{
						var a = (Array)array.Clone();
						for (int i = 0; i < a.Length; i++)
							if (a.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) a.SetValue(m, i);
						value = a;
					}
					f.SetValue(to, value);
				}
		}

		static MethodInfo Find(Type type, string message)
		{
			if (!methods.TryGetValue((type, message), out MethodInfo m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (candidate.Name == message && candidate.GetParameters().Length <= 1) { m = candidate; break; }
				methods[(type, message)] = m;
			}
			return m;
		}

		/// <summary>Calls a message by name on one behaviour; an IEnumerator result runs as a coroutine.</summary>
		public static void Send(MonoBehaviour b, string message, object arg = null)
		{
			MethodInfo m = Find(b.GetType(), message);
			if (m == null) return;
			try
			{
				object result = m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null);
				if (result is IEnumerator e) Start(b, e);
			}
			catch (TargetInvocationException ex) { Console.WriteLine("Exception in " + b.GetType().Name + "." + message + ": " + ex.InnerException); }
		}

		/// <summary>Sends a message to every behaviour of the object.</summary>
		public static void SendAll(GameObject g, string message, object arg = null)
		{
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour b && !b.destroyed) Send(b, message, arg);
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner };
			c.stack.Push(routine);
			Step(c);
			if (!c.done) coroutines.Add(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.waitFor = null;
			while (true)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception ex)
				{
					Console.WriteLine("Exception in " + c.owner.GetType().Name + " coroutine: " + ex);
					c.done = true;
					return;
				}
				if (!more)
				{
					c.stack.Pop();
					if (c.stack.Count == 0) { c.done = true; return; }
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator nested) { c.stack.Push(nested); continue; }
				c.wakeTime = current is WaitForSeconds w ? Time.time + w.seconds : 0;
				c.wakeFrame = Time.frameCount + 1;
				c.waitFor = current as Coroutine;
				return;
			}
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.activeInHierarchy)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour b && !b.destroyed && b.enabled) yield return b;
		}

		/// <summary>The example's click on an object: OnMouseDown then OnMouseUp in the next frame.</summary>
		public static void Click(GameObject target)
		{
			clickTarget = target;
			Input.mousePosition = ScreenPoint(target);
		}

		/// <summary>The example's drag: OnMouseDown, then OnMouseDrag over the target, then OnMouseUp.</summary>
		public static void Drag(GameObject moved, GameObject target)
		{
			dragObject = moved;
			dragTarget = target;
			dragStep = 0;
			Input.mousePosition = ScreenPoint(moved);
		}

		/// <summary>A tap on the screen: Input.GetMouseButtonDown(0) is true in the next frame.</summary>
		public static void Tap() { Input.tapPending = true; }

		static Vector3 ScreenPoint(GameObject g)
		{
			if (g.guiTexture != null)
			{
				Rect r = g.guiTexture.pixelInset;
				Vector3 p = g.transform.position;
				return new Vector3(p.x * Screen.width + r.x + r.width / 2, p.y * Screen.height + r.y + r.height / 2, 0);
			}
			Camera cam = Camera.main;
			return cam == null ? Input.mousePosition : cam.WorldToScreenPoint(g.transform.position);
		}

		/// <summary>Runs one frame of the player loop.</summary>
		public static void Frame()
		{
			Input.mouseDown = Input.tapPending;
			Input.tapPending = false;
			beforeFrame?.Invoke();
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started) { b.started = true; Send(b, "Start"); }
			Mouse();
			Triggers();
			// Only Start, Update and OnGUI are sent each frame; Unity also sends FixedUpdate and
			// LateUpdate, which never run in this loop.
			foreach (MonoBehaviour b in Behaviours()) if (b.started) Send(b, "Update");
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
				if (c.waitFor != null ? !c.waitFor.done : (c.wakeFrame > Time.frameCount || c.wakeTime > Time.time + 0.0001f)) continue;
				Step(c);
			}
			coroutines.RemoveAll(c => c.done);
			GUI.BeginFrame();
			foreach (MonoBehaviour b in Behaviours()) if (b.started) { Send(b, "OnGUI"); GUI.EndWindows(); }
			GUI.EndFrame();
			foreach (Object o in destroyQueue.ToArray()) Remove(o);
			destroyQueue.Clear();
			Time.time += Time.deltaTime;
			Time.frameCount++;
			if (pendingLevel != null)
			{
				object level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
		}

		/// <summary>
		/// A click sends OnMouseDown and OnMouseUp to the object in the same frame, without
		/// checking what is under the pointer; Unity sends them only to an object whose collider is
		/// hit, on the frames the button goes down and comes up.
		/// </summary>
		static void Mouse()
		{
			if (clickTarget != null)
			{
				GameObject g = clickTarget;
				clickTarget = null;
				Input.mouseDown = true;
				if (g != null && g.activeInHierarchy) { SendAll(g, "OnMouseDown"); if (g != null) SendAll(g, "OnMouseUp"); }
			}
			if (dragObject is null) return;
			if (dragObject == null) { dragObject = null; return; }
			if (dragStep == 0) { Input.mouseDown = true; SendAll(dragObject, "OnMouseDown"); }
			else if (dragStep < 4)
			{
				if (dragTarget != null) Input.mousePosition = ScreenPoint(dragTarget);
				SendAll(dragObject, "OnMouseDrag");
			}
			else { SendAll(dragObject, "OnMouseUp"); dragObject = null; }
			dragStep++;
		}

		/// <summary>
		/// Any two colliders of the same type that overlap exchange OnTriggerEnter and
		/// OnTriggerExit, both ways; Unity sends these only when one of the pair is a trigger and a
		/// Rigidbody is attached.
		/// </summary>
		static void Triggers()
		{
			var colliders = new List<Component>();
			foreach (GameObject g in objects)
				if (!g.destroyed && g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is Collider || c is Collider2D) colliders.Add(c);
			var now = new HashSet<(Component, Component)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if (colliders[i].GetType() == colliders[j].GetType() && Overlap(colliders[i], colliders[j]))
						now.Add((colliders[i], colliders[j]));
			foreach (var pair in now)
				if (!touching.Contains(pair)) Touch(pair, "Enter");
			foreach (var pair in touching)
				if (!now.Contains(pair) && pair.Item1 != null && pair.Item2 != null) Touch(pair, "Exit");
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Touch((Component, Component) pair, string phase)
		{
			string message = "OnTrigger" + phase + (pair.Item1 is Collider2D ? "2D" : "");
			SendAll(pair.Item1.gameObject, message, pair.Item2);
			if (pair.Item2.gameObject != null) SendAll(pair.Item2.gameObject, message, pair.Item1);
		}

		/// <summary>
		/// Each collider is a box of its size centred on the object's position, ignoring rotation
		/// and scale; Unity uses the collider's own shape and transform.
		/// </summary>
		static bool Overlap(Component a, Component b)
		{
			Vector3 sa = a is Collider ca ? ca.size : (Vector3)((Collider2D)a).size;
			Vector3 sb = b is Collider cb ? cb.size : (Vector3)((Collider2D)b).size;
			Vector3 pa = a.transform.position, pb = b.transform.position;
			bool flat = a is Collider2D;
			return Math.Abs(pa.x - pb.x) * 2 <= sa.x + sb.x && Math.Abs(pa.y - pb.y) * 2 <= sa.y + sb.y
				&& (flat || Math.Abs(pa.z - pb.z) * 2 <= sa.z + sb.z);
		}

		static void Remove(Object o)
		{
			if (o is GameObject g)
			{
				foreach (Transform child in g.transform) Remove(child.gameObject);
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				objects.Remove(g);
				foreach (Component c in g.components) c.destroyed = true;
			}
			else if (o is Component c) c.gameObject.components.Remove(c);
			o.destroyed = true;
		}
	}

	public static class Time
	{
		/// <summary>The fixed step of one frame.</summary>
		public static float deltaTime = 0.02f;
		public static float time;
		public static int frameCount;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed size; Unity reports the size of the real screen or window.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool mouseDown, tapPending;
		/// <summary>
		/// Only button 0 is seen, and only for a tap or click queued by the example; Unity reads
		/// the real mouse for any button.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void Quit() { PlayerPrefs.Save(); Engine.quit = true; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		/// <summary>The file named by PLAYERPREFS_FILE, or playerprefs.txt in the working folder.</summary>
		public static string path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }

		/// <summary>
		/// Reads prefs from a tab-separated text file; Unity keeps them in a platform store such as
		/// the registry or a plist, loaded without an explicit call.
		/// </summary>
		internal static void Load()
		{
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2]) : parts[1] == "float" ? float.Parse(parts[2], System.Globalization.CultureInfo.InvariantCulture) : (object)parts[2];
			}
		}

		public static void Save()
		{
			var lines = new List<string>();
			foreach (var pair in values)
				lines.Add(pair.Key + "\t" + (pair.Value is int ? "int" : pair.Value is float ? "float" : "string") + "\t" + Convert.ToString(pair.Value, System.Globalization.CultureInfo.InvariantCulture));
			File.WriteAllLines(path, lines);
		}

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
	}
}
