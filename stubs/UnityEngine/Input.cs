// Part of the UnityEngine stand-in for the engine that can't be had here: mouse, touches, keys and tilt, fed by the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		internal static bool mMouseHeld, mMouseDown, mMouseUp;
		internal static Touch[] mTouches = new Touch[0];
		internal static readonly HashSet<KeyCode> mKeysUp = new HashSet<KeyCode>();
		internal static readonly HashSet<string> mButtonsHeld = new HashSet<string>();

		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get { return Host.Acceleration; } }
		public static bool GetMouseButton(int button) { return button == 0 && mMouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mMouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mMouseUp; }

		public static Touch[] touches { get { return (Touch[])mTouches.Clone(); } }
		public static int touchCount { get { return mTouches.Length; } }
		public static Touch GetTouch(int index) { return mTouches[index]; }

		public static bool GetKeyUp(KeyCode key) { return mKeysUp.Contains(key); }
		public static bool GetButton(string buttonName) { return mButtonsHeld.Contains(buttonName); }

		// Down / up flags live for one frame.
		internal static void EndFrame()
		{
			mMouseDown = mMouseUp = false;
			mKeysUp.Clear();
		}

		internal static void Reset()
		{
			EndFrame();
			mMouseHeld = false;
			mTouches = new Touch[0];
			mButtonsHeld.Clear();
			mousePosition = Vector3.zero;
		}
	}
}
