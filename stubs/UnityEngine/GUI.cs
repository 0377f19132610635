// Stand-in for the Unity engine: immediate-mode GUI, recorded call by call so the example can print and press it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Color textColor = Color.white;
		public Texture2D background;
	}

	public class GUIStyle
	{
		public int fontSize;
		public Vector2 contentOffset;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle();
		public GUIStyle label = new GUIStyle();
		public GUIStyle textField = new GUIStyle();
		public GUIStyle window = new GUIStyle();
	}

	/// <summary>One GUI call of a frame: its kind, its rect on screen and its text.</summary>
	public class GUICall
	{
		public string kind, text;
		public Rect rect;
		public override string ToString() { return kind + " \"" + text + "\" " + rect; }
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		static GUISkin skinInUse;
		public static GUISkin skin { get { return skinInUse ?? (skinInUse = new GUISkin { name = "default" }); } set { skinInUse = value; } }

		/// <summary>The calls of the last whole frame.</summary>
		public static List<GUICall> calls = new List<GUICall>();
		static List<GUICall> drawing = new List<GUICall>();
		static readonly Stack<Vector2> offsets = new Stack<Vector2>();
		static Vector2? click, nextClick;
		static string typed, nextTyped;

		/// <summary>Queues a click at a screen point (GUI coordinates, y down) for the next frame.</summary>
		public static void Click(Vector2 point) { nextClick = point; }
		/// <summary>Queues text for the next TextField.</summary>
		public static void Type(string text) { nextTyped = text; }

		internal static void Clear() { calls = new List<GUICall>(); drawing = new List<GUICall>(); click = nextClick = null; typed = nextTyped = null; skinInUse = null; }

		internal static void BeginFrame()
		{
			drawing = new List<GUICall>();
			offsets.Clear();
			offsets.Push(Vector2.zero);
			click = nextClick;
			nextClick = null;
			typed = nextTyped;
			nextTyped = null;
		}

		internal static void EndFrame() { calls = drawing; }

		static Rect Record(string kind, Rect rect, string text)
		{
			Vector2 o = offsets.Peek();
			var placed = new Rect(rect.x + o.x, rect.y + o.y, rect.width, rect.height);
			drawing.Add(new GUICall { kind = kind, rect = placed, text = text });
			return placed;
		}

		public static bool Button(Rect rect, string text)
		{
			Rect placed = Record("button", rect, string.IsNullOrEmpty(text) ? skin.name : text);
			if (click.HasValue && placed.Contains(click.Value)) { click = null; return true; }
			return false;
		}

		public static void Label(Rect rect, string text) { Record("label", rect, text); }

		public static string TextField(Rect rect, string text, int maxLength)
		{
			if (typed != null) { text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed; typed = null; }
			Record("field", rect, text);
			return text;
		}

		static readonly List<(int id, Rect placed, WindowFunction func, GUISkin skin)> windows = new List<(int, Rect, WindowFunction, GUISkin)>();

		/// <summary>As in the engine, the window's function runs after the OnGUI that drew it returns, with the skin of that moment.</summary>
		public static Rect Window(int id, Rect rect, WindowFunction func, string text)
		{
			windows.Add((id, Record("window", rect, text), func, skin));
			return rect;
		}

		internal static void EndWindows()
		{
			foreach (var w in windows.ToArray())
			{
				GUISkin before = skin;
				skin = w.skin;
				offsets.Push(new Vector2(w.placed.x, w.placed.y));
				try { w.func(w.id); }
				catch (System.Exception ex) { System.Console.WriteLine("Exception in " + w.func.Method.DeclaringType.Name + "." + w.func.Method.Name + ": " + ex); }
				offsets.Pop();
				skin = before;
			}
			windows.Clear();
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			Rect placed = Record("scroll", position, "");
			offsets.Push(new Vector2(placed.x - scrollPosition.x, placed.y - scrollPosition.y));
			return scrollPosition;
		}

		public static void EndScrollView() { offsets.Pop(); }
	}
}
