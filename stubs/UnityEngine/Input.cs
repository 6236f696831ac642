// Stand-in of the Unity engine (Input with host-fed keys and touches, Screen), for running the scripts without Unity.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape, S }
	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static Touch[] current = new Touch[0];
		public static bool multiTouchEnabled { get; set; } = true;
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static int touchCount { get { return current.Length; } }
		public static Touch GetTouch(int index) { return current[index]; }

		/// Host: the key is down (pressed this frame) for the next frame only.
		public static void PressKey(KeyCode key) { keys.Add(key); }
		/// Host: the touches of the next frame (cleared after it).
		public static void SetTouches(params Touch[] touches) { current = touches ?? new Touch[0]; }

		internal static void EndFrame() { keys.Clear(); current = new Touch[0]; }
		internal static void Reset() { EndFrame(); multiTouchEnabled = true; }
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}
}
