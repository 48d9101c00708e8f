// Part of the UnityEngine stand-in for the engine that can't be had here: log to the console, no drawing.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { if (!Host.Quiet) Console.WriteLine(message); }
		public static void LogError(object message) { if (!Host.Quiet) Console.WriteLine("Error: " + message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
	}
}
