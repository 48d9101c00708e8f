// Part of the UnityEngine stand-in for the engine that can't be had here: script messages found by name.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	internal static class Messages
	{
		static readonly Dictionary<(Type, string), MethodInfo> sCache = new Dictionary<(Type, string), MethodInfo>();

		// The most derived class declaring the name wins (scripts declare one such method); private methods included.
		static MethodInfo Find(Type type, string name)
		{
			MethodInfo found;
			if (sCache.TryGetValue((type, name), out found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), m => m.Name == name && m.GetParameters().Length <= 1);
			return sCache[(type, name)] = found;
		}

		// Calls the method if the script has it and the value fits its parameter, if any. Script exceptions pass through.
		internal static bool Call(MonoBehaviour target, string name, object value)
		{
			MethodInfo m = Find(target.GetType(), name);
			if (m == null) return false;
			bool none = m.GetParameters().Length == 0;
			if (!none && !m.GetParameters()[0].ParameterType.IsInstanceOfType(value)) return false;
			Run(m, target, none ? null : new[] { value });
			return true;
		}

		// Invoke and StartCoroutine by name: a method without parameters.
		internal static object Invoke(MonoBehaviour target, string name) { return Run(Find(target.GetType(), name), target, null); }

		static object Run(MethodInfo m, object target, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); return null; }
		}
	}
}
