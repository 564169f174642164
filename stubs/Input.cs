/*
 * A plain stand-in for Unity's engine: the input that the scripts read, which the host gives.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		W,
		S,
		Escape
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		// host: keys held, and pressed or released this frame; axes; buttons held; touches; a click in GUI coordinates this frame.
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		public static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly HashSet<string> buttons = new HashSet<string>();
		public static Touch[] touches = new Touch[0];
		public static Vector2? click;

		public static int touchCount => touches.Length;

		public static bool GetKey(KeyCode key) => held.Contains(key);

		public static bool GetKeyDown(KeyCode key) => down.Contains(key);

		public static bool GetKeyUp(KeyCode key) => up.Contains(key);

		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);

		public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);

		public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
	}
}
