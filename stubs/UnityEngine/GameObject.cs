// Part of the UnityEngine stand-in for the engine that can't be had here: a scene object holding components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> mComponents = new List<Component>();
		internal bool mActiveSelf = true;
		internal bool mPrefab;
		Transform mTransform;

		/// <summary>
		/// A plain field that accepts any string, unlike Unity, whose tag setter throws for a tag
		/// that is not defined.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool register)
		{
			this.name = name;
			mTransform = new Transform();
			mTransform.mGameObject = this;
			mComponents.Add(mTransform);
			if (register) World.Objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return mTransform; } }
		public bool activeSelf { get { return mActiveSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = mTransform; t != null; t = t.mParent) if (!t.gameObject.mActiveSelf) return false;
				return true;
			}
		}
		public bool active { set { SetActive(value); } }
		public void SetActive(bool value)
		{
			if (value == mActiveSelf) return;
			bool was = activeInHierarchy;
			mActiveSelf = value;
			if (was != activeInHierarchy) World.ActiveChanged(this, !was);
		}

		public T AddComponent<T>() where T : Component
		{
			var c = Activator.CreateInstance<T>();
			c.mGameObject = this;
			mComponents.Add(c);
			World.Added(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in mComponents) if (!c.mDestroyed && c is T t) return t;
			return null;
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		// A missing receiver is not reported.
		public void SendMessage(string method, object value) { foreach (Component c in mComponents.ToArray()) if (c is MonoBehaviour m) Messages.Call(m, method, value); }
		/// <summary>
		/// options is ignored, so RequireReceiver reports nothing here, unlike Unity, which logs an
		/// error when no component has the method.
		/// </summary>
		public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null); }
		// Active objects only.
		public void BroadcastMessage(string method, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			SendMessage(method, null);
			foreach (Transform ch in mTransform.mChildren.ToArray()) ch.gameObject.BroadcastMessage(method, options);
		}

		// "name" or "/root/child/...": live, active objects only.
		public static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split('/');
			foreach (GameObject g in World.Objects)
			{
				if (g.name != parts[0] || (parts.Length > 1 && g.transform.mParent != null)) continue;
				Transform t = g.transform;
				for (int i = 1; i < parts.Length && t != null; i++) t = t.Find(parts[i]);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}
		/// <summary>
		/// A tag that is not defined gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var r = new List<GameObject>();
			foreach (GameObject g in World.Objects) if (g.tag == tag && g.activeInHierarchy) r.Add(g);
			return r.ToArray();
		}
	}
}
