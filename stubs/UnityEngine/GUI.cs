// Part of the UnityEngine stand-in for the engine that can't be had here: immediate-mode GUI, nothing drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		internal static readonly List<string> sPressed = new List<string>();

		public static GUISkin skin { get; set; }

		// True once after Host.PressButton(text).
		internal static bool Pressed(string text) { return sPressed.Remove(text); }
	}
}
