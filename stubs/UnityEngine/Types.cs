// Stand-in for the Unity engine (UnityEngine): the value types and textures the game's scripts use.
// Textures hold no pixels, because the stand-in renders nothing.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString()
		{
			// Prints plain numbers, such as x:30, where Unity's Rect gives two decimals, x:30.00.
			return string.Format("(x:{0}, y:{1}, width:{2}, height:{3})", x, y, width, height);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1f;
		}

		public static Color red { get { return new Color(1f, 0f, 0f); } }
		public static Color yellow { get { return new Color(1f, 0.92156863f, 0.015686275f); } }
		public static Color white { get { return new Color(1f, 1f, 1f); } }
	}

	/// <summary>A colour in bytes, 0 to 255, as a texture keeps it.</summary>
	public struct Color32
	{
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color(Color32 color)
		{
			return new Color(color.r / 255f, color.g / 255f, color.b / 255f) { a = color.a / 255f };
		}
	}

	public enum FilterMode { Point, Bilinear }
	public enum TextureWrapMode { Repeat, Clamp }
	public enum ScaleMode { StretchToFill }
	public enum TextAnchor { UpperLeft, MiddleCenter }

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public FilterMode filterMode;
		public TextureWrapMode wrapMode;

		/// <summary>
		/// The size is dropped: Unity's Texture2D keeps its width and height, this one has neither.
		/// </summary>
		public Texture2D(int width, int height) { }

		public void SetPixel(int x, int y, Color color) { }

		public void Apply() { }
	}
}
