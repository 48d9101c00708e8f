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
		internal static List<KeyValuePair<GameObject, float>> Destroys = new List<KeyValuePair<GameObject, float>>();
		internal static List<Invocation> Invokes = new List<Invocation>();
		internal static List<Coroutine> Coroutines = new List<Coroutine>();
		internal static Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
		internal static bool Building;
		internal static int PendingLevel = -1;

		// Objects holds only live scene objects: destroyed ones and templates are taken out.
		// Components of active-in-hierarchy scene objects (disabled Behaviours included).
		internal static IEnumerable<T> Components<T>() where T : Component
		{
			foreach (GameObject g in Objects.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.mComponents.ToArray())
						if (c is T t) yield return t;
		}

		static bool Live(MonoBehaviour m) { return m.mEnabled && m.gameObject.activeInHierarchy; }

		static void Wake(Component c)
		{
			if (c.mAwoken) return;
			c.mAwoken = true;
			if (!(c is MonoBehaviour m)) return;
			Messages.Call(m, "Awake", null);
			if (Live(m)) Messages.Call(m, "OnEnable", null);
		}

		static void WakeAll(IEnumerable<GameObject> objects)
		{
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.mComponents.ToArray()) if (g.activeInHierarchy) Wake(c);
		}

		internal static void Added(Component c)
		{
			if (!Building && !c.gameObject.mPrefab && c.gameObject.activeInHierarchy) Wake(c);
		}

		internal static void Activate(List<GameObject> copies)
		{
			Objects.AddRange(copies);
			if (!Building) WakeAll(copies);
		}

		// Runs a builder with Awake/OnEnable held back until it returns.
		internal static void Build(Action builder)
		{
			Building = true;
			try { builder(); }
			finally { Building = false; }
			WakeAll(Objects);
		}

		// g's activeInHierarchy flipped: wake, enable or disable the scripts of the affected subtree.
		internal static void ActiveChanged(GameObject g, bool nowActive)
		{
			if (g.activeInHierarchy != nowActive) return;
			foreach (Component c in g.mComponents.ToArray())
			{
				if (nowActive && !c.mAwoken) { if (!Building) Wake(c); }
				else if (c is MonoBehaviour m && m.mAwoken && m.mEnabled) Messages.Call(m, nowActive ? "OnEnable" : "OnDisable", null);
			}
			foreach (Transform ch in g.transform.mChildren.ToArray()) ActiveChanged(ch.gameObject, nowActive);
		}

		internal static void DestroyNow(GameObject g, bool messages)
		{
			if (g.mDestroyed) return;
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

		static void Subtree(GameObject g, List<GameObject> all)
		{
			all.Add(g);
			foreach (Transform ch in g.transform.mChildren) Subtree(ch.gameObject, all);
		}

		static void Ending(Component c)
		{
			if (!(c is MonoBehaviour m) || !m.mAwoken) return;
			if (Live(m)) Messages.Call(m, "OnDisable", null);
			Messages.Call(m, "OnDestroy", null);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			var c = new Coroutine { mRoutine = routine, mOwner = owner, mName = name };
			Coroutines.Add(c);
			Advance(c);
			return c;
		}

		// Scripts yield only WaitForSeconds.
		static void Advance(Coroutine c)
		{
			if (!c.mRoutine.MoveNext()) { c.mDone = true; return; }
			c.mFrame = Time.frameCount;
			c.mWaitUntil = c.mRoutine.Current is WaitForSeconds w ? Time.time + w.mSeconds : 0f;
		}

		static void Pass(string message, bool start)
		{
			foreach (MonoBehaviour m in Components<MonoBehaviour>().ToArray())
				if (Live(m) && m.mAwoken && m.mStarted != start)
				{
					if (start) m.mStarted = true;
					Messages.Call(m, message, null);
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
			foreach (Invocation i in due) if (!i.mTarget.mDestroyed) Messages.Invoke(i.mTarget, i.mMethod);

			foreach (Coroutine c in Coroutines.ToArray())
			{
				if (c.mDone) continue;
				if (c.mOwner.mDestroyed || !c.mOwner.gameObject.activeInHierarchy) c.mDone = true;
				else if (c.Ready) Advance(c);
			}
			Coroutines.RemoveAll(c => c.mDone);

			// Physics advances here once per frame by dt, after Update; Unity runs its fixed steps
			// of fixedDeltaTime before Update.
			Physics.Simulate(dt);
			Pass("LateUpdate", false);
			// OnGUI is called once per frame here; Unity may call it several times a frame, once
			// for each GUI event such as layout and repaint.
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

		// Destroys every scene object and drops what is pending for them.
		internal static void Clear(bool messages)
		{
			foreach (GameObject g in Objects.ToArray()) if (g.transform.mParent == null) DestroyNow(g, messages);
			Objects.Clear();
			Invokes.Clear();
			Coroutines.Clear();
			Destroys.Clear();
		}

		internal static void LoadScene(int index)
		{
			Clear(true);
			Application.loadedLevel = index;
			Action builder;
			if (Scenes.TryGetValue(index, out builder)) Build(builder);
		}
	}
}
