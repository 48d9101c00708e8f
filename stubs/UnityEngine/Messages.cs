// Part of the UnityEngine stand-in for the engine that can't be had here: script messages found by name.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	internal static class Messages
	{
		static readonly Dictionary<(Type, string), MethodInfo[]> sCache = new Dictionary<(Type, string), MethodInfo[]>();

		// The most derived class declaring the name wins; private methods included.
		static MethodInfo[] Find(Type type, string name)
		{
			MethodInfo[] found;
			if (sCache.TryGetValue((type, name), out found)) return found;
			found = new MethodInfo[0];
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				found = Array.FindAll(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), m => m.Name == name && m.GetParameters().Length <= 1);
				if (found.Length > 0) break;
			}
			return sCache[(type, name)] = found;
		}

		// Calls the method if the script has it; with a value a one-argument method is preferred. Script exceptions pass through.
		internal static bool Call(MonoBehaviour target, string name, object value, bool withValue)
		{
			MethodInfo zero = null, one = null;
			foreach (MethodInfo m in Find(target.GetType(), name))
			{
				if (m.GetParameters().Length == 0) zero = m;
				else if (withValue && (value == null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType(value))) one = m;
			}
			if (one != null) Run(one, target, new[] { value });
			else if (zero != null) Run(zero, target, null);
			else return false;
			return true;
		}

		internal static object Invoke(MonoBehaviour target, string name, object value)
		{
			foreach (MethodInfo m in Find(target.GetType(), name))
				return Run(m, target, m.GetParameters().Length == 0 ? null : new[] { value });
			Debug.LogError("Trying to call method " + target.GetType().Name + "." + name + " that does not exist");
			return null;
		}

		static object Run(MethodInfo m, object target, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); return null; }
		}
	}
}
