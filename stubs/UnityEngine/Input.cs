// Stands in for the Unity engine, which is not part of this project: input and the screen. The
// host sets the axes, held buttons, keys pressed this frame and touches; keys and touches last one
// frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		public static Dictionary<string, float> Axes = new Dictionary<string, float>();
		public static HashSet<string> Buttons = new HashSet<string>();
		public static HashSet<KeyCode> Keys = new HashSet<KeyCode>();
		public static List<Touch> Touches = new List<Touch>();

		public static float GetAxis (string name) { float v; Axes.TryGetValue(name, out v); return v; }
		public static bool GetButton (string name) { return Buttons.Contains(name); }
		public static bool GetKeyDown (KeyCode key) { return Keys.Contains(key); }
		public static int touchCount { get { return Touches.Count; } }
		public static Touch GetTouch (int index) { return Touches[index]; }
	}

	// Position in screen pixels, origin bottom-left.
	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape, J, K, P, Q, R, X }

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static bool showCursor = true, lockCursor;
	}
}
