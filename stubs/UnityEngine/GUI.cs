// Stand-in for the Unity engine's immediate-mode GUI (UnityEngine): a plain renderer that records what each
// call draws in GUI.drawn, for the host to read and clear. The host sets Event.current before each OnGUI
// call; controls answer a MouseDown inside their rect. GUILayout puts each control in the next row of its
// area (the screen, or a window below its title bar) and ignores the layout options.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum EventType { Repaint, MouseDown }

	public class Event
	{
		public static Event current = new Event();

		public EventType type;
		public Vector2 mousePosition;
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public TextAnchor alignment;
	}

	public class GUISkin : Object
	{
		public GUIStyle textArea = new GUIStyle();
	}

	public class GUIContent
	{
		public string text;
		public string tooltip;

		public GUIContent(string text, string tooltip)
		{
			this.text = text;
			this.tooltip = tooltip;
		}
	}

	public class GUILayoutOption { }

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		/// <summary>What one call drew: the texture's name or the text, where, and the content colour.</summary>
		public class Drawn
		{
			public string content;
			public Rect position;
			public Rect texCoords;
			public Color color;
		}

		public static readonly List<Drawn> drawn = new List<Drawn>();

		static readonly GUISkin defaultSkin = new GUISkin();
		static GUISkin currentSkin;

		/// <summary>Set to null, it gives the default skin.</summary>
		public static GUISkin skin
		{
			get { return currentSkin ?? defaultSkin; }
			set { currentSkin = value; }
		}

		public static int depth;
		public static Color contentColor = Color.white;

		internal static void Record(string content, Rect position, Rect texCoords = default(Rect))
		{
			drawn.Add(new Drawn { content = content, position = position, texCoords = texCoords, color = contentColor });
		}

		internal static bool Clicked(Rect position)
		{
			return Event.current.type == EventType.MouseDown && position.Contains(Event.current.mousePosition);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode = ScaleMode.StretchToFill, bool alphaBlend = true, float imageAspect = 0f)
		{
			Record(image.name, position);
		}

		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords, bool alphaBlend)
		{
			Record(image.name, position, texCoords);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Record(text, position);
		}

		/// <summary>A click inside it gives the value under the mouse.</summary>
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			if (Clicked(position))
			{
				value = leftValue + (rightValue - leftValue) * (Event.current.mousePosition.x - position.x) / position.width;
			}
			Record("HorizontalSlider", position);
			return value;
		}

		/// <summary>Windows stay where they are in the stand-in.</summary>
		public static void DragWindow(Rect position) { }
	}

	public static class GUILayout
	{
		const float RowHeight = 20f;
		static Rect area;
		static float nextRow;

		internal static void Begin(Rect position)
		{
			area = position;
			nextRow = position.y;
		}

		static Rect Row(string content)
		{
			Rect row = new Rect(area.x, nextRow, area.width, RowHeight);
			nextRow += RowHeight;
			GUI.Record(content, row);
			return row;
		}

		public static bool Button(GUIContent content)
		{
			return GUI.Clicked(Row(content.text));
		}

		public static bool Toggle(bool value, GUIContent content, params GUILayoutOption[] options)
		{
			return GUI.Clicked(Row(content.text)) ? !value : value;
		}

		public static void Label(string text, params GUILayoutOption[] options)
		{
			Row(text);
		}

		public static void Box(string text, params GUILayoutOption[] options)
		{
			Row(text);
		}

		/// <summary>Draws the window and runs its function with the rows below the title bar.</summary>
		public static Rect Window(int id, Rect clientRect, GUI.WindowFunction func, string text)
		{
			GUI.Record(text, clientRect);
			Rect outerArea = area;
			float outerRow = nextRow;
			Begin(new Rect(clientRect.x, clientRect.y + RowHeight, clientRect.width, clientRect.height - RowHeight));
			func(id);
			area = outerArea;
			nextRow = outerRow;
			return clientRect;
		}

		public static Vector2 BeginScrollView(Vector2 scrollPosition)
		{
			return scrollPosition;
		}

		public static void EndScrollView() { }

		public static void BeginHorizontal() { }

		public static void EndHorizontal() { }

		public static GUILayoutOption MinWidth(float minWidth)
		{
			return new GUILayoutOption();
		}

		public static GUILayoutOption MaxWidth(float maxWidth)
		{
			return new GUILayoutOption();
		}

		public static GUILayoutOption ExpandWidth(bool expand)
		{
			return new GUILayoutOption();
		}
	}
}
