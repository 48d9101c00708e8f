// Part of the UnityEngine stand-in for the engine that can't be had here: the base of engine objects.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		internal bool mDestroyed;
		string mName = "";

		public virtual string name { get { return mName; } set { mName = value; } }

		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		public override bool Equals(object o) { return this == (o as Object); }
		public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }

		static bool Dead(Object o) { return (object)o == null || o.mDestroyed; }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool da = Dead(a), db = Dead(b);
			return da || db ? da && db : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>
		/// A component passed here is copied alone and joins no object, unlike Unity, which clones
		/// its whole GameObject and returns the copy's component.
		/// </summary>
		public static Object Instantiate(Object original) { return Clone(original, null, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, position, rotation); }

		/// <summary>
		/// Passing a component fails the GameObject cast here and throws, unlike Unity, which
		/// removes only that component.
		/// </summary>
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		// Scripts destroy whole objects only.
		public static void Destroy(Object obj, float t) { if (obj) World.Destroys.Add(new KeyValuePair<GameObject, float>((GameObject)obj, Time.time + t)); }
		public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
		public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in World.Objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.mComponents)
						if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in World.Objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.mComponents)
						if (type.IsInstanceOfType(c)) found.Add(c);
			return found.ToArray();
		}

		// Deep copy: a GameObject tree with references inside the tree re-pointed at the copies; other objects field by field.
		static Object Clone(Object original, Vector3? position, Quaternion rotation)
		{
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject go = original as GameObject;
			if (go == null)
			{
				Object o = (Object)original.MemberwiseClone();
				CopyFields(original, o, map);
				o.name = original.name + "(Clone)";
				return o;
			}
			var copies = new List<GameObject>();
			GameObject root = CopyTree(go, null, map, copies);
			foreach (GameObject g in copies)
			{
				GameObject src = (GameObject)map[g];
				for (int i = 1; i < src.mComponents.Count; i++)
				{
					Component s = src.mComponents[i], c = g.mComponents[i];
					CopyFields(s, c, map);
				}
			}
			root.name = go.name + "(Clone)";
			root.transform.position = position ?? go.transform.position;
			root.transform.rotation = position.HasValue ? rotation : go.transform.rotation;
			World.Activate(copies);
			return root;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map, List<GameObject> copies)
		{
			var g = new GameObject(src.name, false);
			map[src] = g; map[g] = src;
			copies.Add(g);
			g.tag = src.tag; g.layer = src.layer; g.mActiveSelf = src.mActiveSelf;
			Transform st = src.transform, t = g.transform;
			map[st] = t;
			t.mLocalPosition = st.mLocalPosition; t.mLocalRotation = st.mLocalRotation; t.mLocalScale = st.mLocalScale;
			if (parent != null) { t.mParent = parent; parent.mChildren.Add(t); }
			for (int i = 1; i < src.mComponents.Count; i++)
			{
				Component s = src.mComponents[i];
				// No constructor or field initializer runs, and CopyFields then copies every
				// declared field, non-serialized ones too, unlike Unity, which copies serialized
				// fields only and leaves the rest as the constructor sets them.
				var c = (Component)RuntimeHelpers.GetUninitializedObject(s.GetType());
				c.mGameObject = g;
				if (s is Behaviour sb) ((Behaviour)c).mEnabled = sb.mEnabled;
				g.mComponents.Add(c);
				map[s] = c;
			}
			foreach (Transform ch in st.mChildren) CopyTree(ch.gameObject, t, map, copies);
			return g;
		}

		static readonly HashSet<Type> sEngineBases = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour) };

		static void CopyFields(Object src, Object dst, Dictionary<object, object> map)
		{
			for (Type type = src.GetType(); !sEngineBases.Contains(type); type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(dst, CopyValue(f.GetValue(src), map));
		}

		// References into the copied tree go to the copies and arrays are copied (the only kinds the scripts' clones hold); the rest is shared.
		static object CopyValue(object v, Dictionary<object, object> map)
		{
			object done;
			if (v == null) return null;
			if (map.TryGetValue(v, out done)) return done;
			if (!(v is Array a)) return v;
			Array n = (Array)a.Clone();
			map[v] = n;
			if (!a.GetType().GetElementType().IsValueType)
				for (int i = 0; i < n.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i);
			return n;
		}
	}
}
