// Part of the UnityEngine stand-in for the engine that can't be had here: the live objects, life cycle and frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	internal static class World
	{
		internal class Invocation { internal MonoBehaviour mTarget; internal string mMethod; internal float mTime; }

		internal static List<GameObject> Objects = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> Destroys = new List<KeyValuePair<Object, float>>();
		internal static List<Invocation> Invokes = new List<Invocation>();
		internal static List<Coroutine> Coroutines = new List<Coroutine>();
		internal static Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
		internal static int Building;
		internal static int PendingLevel = -1;

		// Components of live, active-in-hierarchy scene objects (disabled Behaviours included).
		internal static IEnumerable<T> Components<T>() where T : Component
		{
			foreach (GameObject g in Objects.ToArray())
				if (!g.mDestroyed && g.activeInHierarchy)
					foreach (Component c in g.mComponents.ToArray())
						if (!c.mDestroyed && c is T t) yield return t;
		}

		static bool Live(MonoBehaviour m) { return !m.mDestroyed && m.mEnabled && m.gameObject.activeInHierarchy; }

		static void Wake(Component c)
		{
			if (c.mAwoken || c.mDestroyed) return;
			c.mAwoken = true;
			if (!(c is MonoBehaviour m)) return;
			Messages.Call(m, "Awake", null, false);
			if (Live(m)) Messages.Call(m, "OnEnable", null, false);
		}

		static void WakeAll(IEnumerable<GameObject> objects)
		{
			foreach (GameObject g in objects.ToArray())
				if (!g.mDestroyed && !g.mPrefab && g.activeInHierarchy)
					foreach (Component c in g.mComponents.ToArray()) if (g.activeInHierarchy) Wake(c);
		}

		internal static void Added(Component c)
		{
			if (Building == 0 && !c.gameObject.mPrefab && c.gameObject.activeInHierarchy) Wake(c);
		}

		internal static void Activate(List<GameObject> copies)
		{
			Objects.AddRange(copies);
			if (Building == 0) WakeAll(copies);
		}

		// Runs a builder with Awake/OnEnable held back until it returns.
		internal static void Build(Action builder)
		{
			Building++;
			try { builder(); }
			finally { Building--; }
			if (Building == 0) WakeAll(Objects);
		}

		// g's activeInHierarchy flipped: wake, enable or disable the scripts of the affected subtree.
		internal static void ActiveChanged(GameObject g, bool nowActive)
		{
			if (g.mPrefab || g.mDestroyed || g.activeInHierarchy != nowActive) return;
			foreach (Component c in g.mComponents.ToArray())
			{
				if (nowActive && !c.mAwoken) { if (Building == 0) Wake(c); }
				else if (c is MonoBehaviour m && m.mAwoken && m.mEnabled && !m.mDestroyed) Messages.Call(m, nowActive ? "OnEnable" : "OnDisable", null, false);
			}
			foreach (Transform ch in g.transform.mChildren.ToArray()) ActiveChanged(ch.gameObject, nowActive);
		}

		internal static void DestroyNow(Object obj, bool messages)
		{
			if (obj.mDestroyed) return;
			if (obj is GameObject g)
			{
				var all = new List<GameObject>();
				Subtree(g, all);
				if (messages) foreach (GameObject o in all) foreach (Component c in o.mComponents.ToArray()) Ending(c);
				foreach (GameObject o in all)
				{
					o.mDestroyed = true;
					foreach (Component c in o.mComponents) c.mDestroyed = true;
					Objects.RemoveAll(x => ReferenceEquals(x, o));
				}
				Transform p = g.transform.mParent;
				if ((object)p != null) p.mChildren.RemoveAll(x => ReferenceEquals(x, g.transform));
			}
			else if (obj is Component c)
			{
				if (c is Transform) return;
				if (messages) Ending(c);
				c.mDestroyed = true;
				c.gameObject.mComponents.RemoveAll(x => ReferenceEquals(x, c));
			}
			else obj.mDestroyed = true;
		}

		static void Subtree(GameObject g, List<GameObject> all)
		{
			all.Add(g);
			foreach (Transform ch in g.transform.mChildren) Subtree(ch.gameObject, all);
		}

		static void Ending(Component c)
		{
			if (!(c is MonoBehaviour m) || !m.mAwoken || m.mDestroyed) return;
			if (Live(m)) Messages.Call(m, "OnDisable", null, false);
			Messages.Call(m, "OnDestroy", null, false);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			var c = new Coroutine { mRoutine = routine, mOwner = owner, mName = name };
			Coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			c.mWaitFor = null;
			if (!c.mRoutine.MoveNext()) { c.mDone = true; return; }
			object y = c.mRoutine.Current;
			c.mFrame = Time.frameCount;
			c.mWaitUntil = y is WaitForSeconds w ? Time.time + w.mSeconds : 0f;
			if (y is Coroutine n) c.mWaitFor = n;
			else if (y is IEnumerator e) c.mWaitFor = StartCoroutine(c.mOwner, e, null);
		}

		static void Pass(string message, bool start)
		{
			foreach (MonoBehaviour m in Components<MonoBehaviour>().ToArray())
				if (Live(m) && m.mAwoken && m.mStarted != start)
				{
					if (start) m.mStarted = true;
					Messages.Call(m, message, null, false);
				}
		}

		internal static void Step(float dt)
		{
			Time.deltaTime = dt;
			Time.mTime += dt;
			Time.frameCount++;
			while (Components<MonoBehaviour>().Any(m => Live(m) && m.mAwoken && !m.mStarted)) Pass("Start", true);
			Pass("Update", false);

			var due = Invokes.Where(i => i.mTime <= Time.time).OrderBy(i => i.mTime).ToList();
			Invokes.RemoveAll(due.Contains);
			foreach (Invocation i in due) if (!i.mTarget.mDestroyed) Messages.Invoke(i.mTarget, i.mMethod, null);

			foreach (Coroutine c in Coroutines.ToArray())
			{
				if (c.mDone) continue;
				if (c.mOwner.mDestroyed || !c.mOwner.gameObject.activeInHierarchy) c.mDone = true;
				else if (c.Ready) Advance(c);
			}
			Coroutines.RemoveAll(c => c.mDone);

			Physics.Simulate(dt);
			Pass("LateUpdate", false);
			Pass("OnGUI", false);

			var gone = Destroys.Where(d => d.Value <= Time.time).ToList();
			Destroys.RemoveAll(d => d.Value <= Time.time);
			foreach (var d in gone) DestroyNow(d.Key, true);

			if (PendingLevel >= 0)
			{
				int level = PendingLevel;
				PendingLevel = -1;
				LoadScene(level);
			}
			Input.EndFrame();
		}

		internal static void LoadScene(int index)
		{
			foreach (GameObject g in Objects.ToArray()) if (g.transform.mParent == null) DestroyNow(g, true);
			Objects.Clear();
			Invokes.Clear();
			Coroutines.Clear();
			Destroys.Clear();
			Application.mLoadedLevel = index;
			Action builder;
			if (Scenes.TryGetValue(index, out builder)) Build(builder);
		}
	}
}
