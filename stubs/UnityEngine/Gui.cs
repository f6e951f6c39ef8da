// Stand-in for Unity's immediate-mode GUI and GUI components: GUI, GUIText, GUITexture, GUIStyle, GUISkin, fonts,
// textures and text assets. Nothing is drawn; buttons and text areas answer the host's clicks and typed text.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Font : Object
	{
		public Material material = new Material();
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; private set; }
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin : Object
	{
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Vector2 pixelOffset;
		public Font font = new Font();
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	/// <summary>
	/// Rects are in GUI space (origin top left); a click counts in the frame the host makes it.
	/// </summary>
	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static GUISkin skin;
		static int controlCount;
		static int focusedControl = -1;

		internal static void Reset() { skin = null; focusedControl = -1; }
		internal static void BeginFrame() { controlCount = 0; }

		static bool Clicked(Rect position)
		{
			Vector2 p = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			return Input.mouseDown && position.Contains(p);
		}

		public static void DrawTexture(Rect position, Texture image) { }
		public static void Label(Rect position, string text, GUIStyle style) { }
		public static bool Button(Rect position, string text, GUIStyle style) { return Clicked(position); }

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			func(id);
			return clientRect;
		}

		/// <summary>
		/// A click gives the area focus; the focused area takes the frame's typed text (in a click's frame, the clicked one).
		/// </summary>
		public static string TextArea(Rect position, string text)
		{
			int id = controlCount++;
			if (Clicked(position)) focusedControl = id;
			return (Input.mouseDown ? Clicked(position) : id == focusedControl) ? text + Input.inputString : text;
		}
	}
}
