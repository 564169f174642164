/*
 * A plain stand-in for Unity's engine: textures, GUI elements and the immediate GUI. Each draw is kept
 * with its rect and the GUI.matrix of that moment for the host to read; nothing is rendered.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class GUITexture : Component
	{
		public Texture texture;
		// host
		public Rect pixelInset;

		public bool HitTest(Vector2 screenPosition)
		{
			return new Rect(pixelInset.x + transform.position.x * Screen.width, pixelInset.y + transform.position.y * Screen.height, pixelInset.width, pixelInset.height).Contains(screenPosition);
		}
	}

	public class GUIText : Component
	{
		public string text;
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
	}

	public class GUISkin
	{
	}

	public static class GUI
	{
		// host: what OnGUI drew this frame.
		public static readonly List<Drawn> drawn = new List<Drawn>();
		static readonly Stack<Vector2> groups = new Stack<Vector2>();

		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static GUISkin skin;

		public class Drawn
		{
			public Texture texture;
			public string text;
			public Rect rect;
			public Matrix4x4 matrix;
		}

		internal static Vector2 offset => groups.Count == 0 ? new Vector2(0, 0) : groups.Peek();

		public static void BeginGroup(Rect position) => groups.Push(new Vector2(offset.x + position.x, offset.y + position.y));

		public static void EndGroup() => groups.Pop();

		public static void Label(Rect position, Texture image) => DrawTexture(position, image);

		public static void Label(Rect position, string text, GUIStyle style) => Draw(position, null, text);

		public static void DrawTexture(Rect position, Texture image) => Draw(position, image, null);

		// True when the host's click of this frame falls in the button.
		public static bool Button(Rect position, string text, GUIStyle style) => Input.click is Vector2 click && Placed(position).Contains(click);

		static Rect Placed(Rect position) => new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);

		static void Draw(Rect position, Texture image, string text) => drawn.Add(new Drawn { texture = image, text = text, rect = Placed(position), matrix = matrix });
	}

	public static class GUIUtility
	{
		// Turns what is drawn after it clockwise on the screen about the pivot, which lies in the current group.
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			System.Numerics.Vector3 centre = new System.Numerics.Vector3(pivot.x + GUI.offset.x, pivot.y + GUI.offset.y, 0);
			GUI.matrix = new Matrix4x4 { numerics = System.Numerics.Matrix4x4.CreateRotationZ(angle * (float)Math.PI / 180, centre) * GUI.matrix.numerics };
		}
	}
}
