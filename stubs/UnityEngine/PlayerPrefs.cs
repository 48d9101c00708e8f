// Part of the UnityEngine stand-in for the engine that can't be had here: saved settings, kept in memory.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		/// <summary>
		/// Nothing here outlives the process, unlike Unity, which writes these values to platform
		/// storage.
		/// </summary>
		static readonly Dictionary<string, object> sValues = new Dictionary<string, object>();

		static T Get<T>(string key, T defaultValue) { object v; return sValues.TryGetValue(key, out v) && v is T t ? t : defaultValue; }

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { sValues[key] = value; }
		public static void SetFloat(string key, float value) { sValues[key] = value; }
		public static void SetString(string key, string value) { sValues[key] = value; }
		public static void DeleteAll() { sValues.Clear(); }
	}
}
