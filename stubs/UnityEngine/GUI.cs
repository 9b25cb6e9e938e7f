// Stand-in for the Unity engine (UnityEngine): immediate-mode GUI and GUILayout that record what is drawn and answer clicks.
using System.Collections.Generic;

namespace UnityEngine
{
	// Not a Unity API: one drawn item, in screen pixels with y counted from the top.
	public class GUIRecord
	{
		public string Kind;
		public string Text;
		public Rect Rect;
		public override string ToString() => Kind + " \"" + Text + "\" " + Rect;
	}

	public sealed class GUILayoutOption
	{
		internal readonly string kind;
		internal readonly float value;
		internal GUILayoutOption(string kind, float value) { this.kind = kind; this.value = value; }
	}

	public static class GUI
	{
		public const float LineHeight = 22, Spacing = 2;

		// Host side: everything drawn in the last OnGUI pass (cleared by Engine.Step).
		public static List<GUIRecord> Drawn = new List<GUIRecord>();

		// One level of nesting: where GUI.* rects are placed, what is visible, and the layout cursor.
		internal sealed class Frame
		{
			public Vector2 offset;
			public Rect clip;
			public float x, cursor, width, bottom;
		}
		static readonly List<Frame> stack = new List<Frame>();
		internal static Frame Top => stack[stack.Count - 1];

		internal static void Reset()
		{
			Drawn.Clear();
			BeginPass();
		}

		// Called by Engine before each OnGUI call.
		internal static void BeginPass()
		{
			stack.Clear();
			stack.Add(new Frame { clip = new Rect(0, 0, Screen.width, Screen.height), width = Screen.width, bottom = Screen.height });
		}
		internal static void Push(Frame f) => stack.Add(f);
		internal static void Pop() { if (stack.Count > 1) stack.RemoveAt(stack.Count - 1); else Debug.LogError("GUI: End called without a matching Begin"); }

		internal static Rect Intersect(Rect a, Rect b)
		{
			float x0 = Mathf.Max(a.xMin, b.xMin), y0 = Mathf.Max(a.yMin, b.yMin), x1 = Mathf.Min(a.xMax, b.xMax), y1 = Mathf.Min(a.yMax, b.yMax);
			return new Rect(x0, y0, Mathf.Max(0, x1 - x0), Mathf.Max(0, y1 - y0));
		}

		// Records the item if any of it is visible; a button is clicked when mouse 0 went up over its visible part.
		internal static bool Emit(string kind, Rect screen, string text)
		{
			Rect vis = Intersect(screen, Top.clip);
			if (vis.width <= 0 || vis.height <= 0) return false;
			Drawn.Add(new GUIRecord { Kind = kind, Text = text ?? "", Rect = screen });
			if (kind != "Button" || !Input.GetMouseButtonUp(0)) return false;
			Vector3 m = Input.mousePosition;
			return vis.Contains(new Vector2(m.x, Screen.height - m.y));
		}

		static Rect ToScreen(Rect r) => new Rect(r.x + Top.offset.x, r.y + Top.offset.y, r.width, r.height);

		public static void Label(Rect position, string text) => Emit("Label", ToScreen(position), text);
		/// <summary>
		/// A button counts as clicked whenever mouse button 0 is released over its visible part,
		/// even if the press began elsewhere. In Unity, the press must also start on the button.
		/// </summary>
		public static bool Button(Rect position, string text) => Emit("Button", ToScreen(position), text);

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) => BeginScrollView(position, scrollPosition, viewRect, false, false);
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
		{
			Rect screen = ToScreen(position);
			Vector2 off = new Vector2(screen.x - viewRect.x - scrollPosition.x, screen.y - viewRect.y - scrollPosition.y);
			Push(new Frame
			{
				offset = off,
				clip = Intersect(Top.clip, screen),
				x = off.x + viewRect.x,
				cursor = off.y + viewRect.y,
				width = viewRect.width,
				bottom = off.y + viewRect.yMax
			});
			// The scroll position is returned unchanged, and no scrollbars are drawn or handled,
			// so scripts never see the user scroll. Unity instead returns the position after
			// dragging or wheel input.
			return scrollPosition;
		}
		public static void EndScrollView() => Pop();

		public static void BeginGroup(Rect position)
		{
			Rect screen = ToScreen(position);
			Push(new Frame { offset = screen.position, clip = Intersect(Top.clip, screen), x = screen.x, cursor = screen.y, width = screen.width, bottom = screen.yMax });
		}
		public static void EndGroup() => Pop();
	}

	public static class GUILayout
	{
		public static GUILayoutOption Width(float width) => new GUILayoutOption("w", width);
		public static GUILayoutOption Height(float height) => new GUILayoutOption("h", height);

		static float? Opt(GUILayoutOption[] options, string kind)
		{
			float? v = null;
			if (options != null) foreach (var o in options) if (o != null && o.kind == kind) v = o.value;
			return v;
		}

		// Takes the next rect from the current layout frame, top-down.
		static Rect Next(GUILayoutOption[] options, float? defaultHeight)
		{
			var f = GUI.Top;
			float w = Opt(options, "w") ?? f.width;
			float h = Opt(options, "h") ?? defaultHeight ?? Mathf.Max(0, f.bottom - f.cursor);
			var r = new Rect(f.x, f.cursor, w, h);
			f.cursor += h + GUI.Spacing;
			return r;
		}

		public static void BeginArea(Rect screenRect) => GUI.BeginGroup(screenRect);
		public static void EndArea() => GUI.EndGroup();

		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
		{
			Rect view = Next(options, null);
			GUI.Push(new GUI.Frame
			{
				offset = new Vector2(view.x - scrollPosition.x, view.y - scrollPosition.y),
				clip = GUI.Intersect(GUI.Top.clip, view),
				x = view.x - scrollPosition.x,
				cursor = view.y - scrollPosition.y,
				width = view.width,
				bottom = view.yMax - scrollPosition.y
			});
			return scrollPosition;
		}
		public static void EndScrollView() => GUI.Pop();

		/// <summary>
		/// The height defaults to the fixed LineHeight whatever the text. Unity measures it from
		/// the style and content.
		/// </summary>
		public static void Label(string text, params GUILayoutOption[] options) => GUI.Emit("Label", Next(options, GUI.LineHeight), text);
		public static bool Button(string text, params GUILayoutOption[] options) => GUI.Emit("Button", Next(options, GUI.LineHeight), text);
	}
}
