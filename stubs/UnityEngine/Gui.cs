// A stand-in for the Unity engine, not Unity: the immediate-mode GUI. Nothing is rendered: each
// frame's drawing pass is recorded in Engine.Shown (the screen), and taps reach the buttons.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class Texture : Object
	{
		/// <summary>
		/// A texture here is only a name with no pixels, whereas Unity's Texture2D constructor
		/// takes a width and a height.
		/// </summary>
		public Texture(string name) { this.name = name; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(string name) : base(name) { }
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public float fixedWidth, fixedHeight;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
		internal GUIStyle Copy() { var s = (GUIStyle)MemberwiseClone(); s.normal = new GUIStyleState { background = normal.background }; return s; }
	}

	public class GUISkin
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public static class GUI
	{
		static GUISkin current;
		static readonly GUISkin standard = new GUISkin();
		public static GUISkin skin { get => current ?? standard; set => current = value; }

		internal static bool Draw(string kind, Rect r, string text, Texture image, GUIStyle style)
		{
			if (Engine.layoutPass) return false;
			string shown = image != null ? image.name : string.IsNullOrEmpty(text) ? style?.normal.background?.name ?? "" : text;
			Engine.Shown.Add(new Drawn { Kind = kind, Text = shown, Rect = r });
			if (kind == "RepeatButton") return Engine.mouseDown && r.Contains(Engine.mouseX, Engine.mouseY);
			if (kind != "Button" || !Engine.released || Engine.tapUsed || !r.Contains(Engine.mouseX, Engine.mouseY)) return false;
			Engine.tapUsed = true;
			return true;
		}

		public static void Label(Rect r, string text) => Draw("Label", r, text, null, null);
		public static void Label(Rect r, string text, GUIStyle style) => Draw("Label", r, text, null, style);
		public static void Label(Rect r, Texture image) => Draw("Label", r, null, image, null);
		public static void Label(Rect r, Texture image, GUIStyle style) => Draw("Label", r, null, image, style);
		public static void Box(Rect r, string text, GUIStyle style) => Draw("Box", r, text, null, style);
		public static void Box(Rect r, Texture image, GUIStyle style) => Draw("Box", r, null, image, style);
		public static bool Button(Rect r, string text, GUIStyle style) => Draw("Button", r, text, null, style);
		public static bool Button(Rect r, Texture image, GUIStyle style) => Draw("Button", r, null, image, style);
		public static bool RepeatButton(Rect r, string text, GUIStyle style) => Draw("RepeatButton", r, text, null, style);
	}

	/// <summary>Places items in an area top to bottom, or left to right in a horizontal group, by the style's fixed size.</summary>
	public static class GUILayout
	{
		class Area { public Rect rect; public float x, y, rowHeight; public bool horizontal; }
		static readonly Stack<Area> areas = new Stack<Area>();

		static Area Top => areas.Count > 0 ? areas.Peek() : new Area { rect = new Rect(0, 0, Screen.width, Screen.height) };
		/// <summary>
		/// Unity sizes a layout item from its content and style. Here a positive fixed width or
		/// height from the style is used, and otherwise the item is 20 high and either 64 wide in a
		/// horizontal group or as wide as the area in a vertical one.
		/// </summary>
		static Rect Next(GUIStyle style)
		{
			var a = Top;
			float w = style != null && style.fixedWidth > 0 ? style.fixedWidth : a.horizontal ? 64 : a.rect.width;
			float h = style != null && style.fixedHeight > 0 ? style.fixedHeight : 20;
			var r = new Rect(a.rect.x + a.x, a.rect.y + a.y, w, h);
			if (a.horizontal) { a.x += w; a.rowHeight = System.Math.Max(a.rowHeight, h); } else a.y += h;
			return r;
		}

		internal static void Reset() => areas.Clear();
		public static void BeginArea(Rect r) => areas.Push(new Area { rect = r });
		public static void EndArea() { if (areas.Count > 0) areas.Pop(); }
		public static void BeginHorizontal() { if (areas.Count == 0) BeginArea(Top.rect); var a = Top; a.horizontal = true; a.x = 0; a.rowHeight = 0; }
		public static void EndHorizontal() { var a = Top; a.horizontal = false; a.x = 0; a.y += a.rowHeight; }
		public static void Label(string text) => GUI.Draw("Label", Next(null), text, null, null);
		public static void Box(Texture image, GUIStyle style) => GUI.Draw("Box", Next(style), null, image, style);
		public static bool Button(Texture image, GUIStyle style) => GUI.Draw("Button", Next(style), null, image, style);
	}
}
