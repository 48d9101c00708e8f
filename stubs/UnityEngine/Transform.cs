// Part of the UnityEngine stand-in for the engine that can't be had here: position, rotation, scale and the hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Vector3 mLocalPosition = Vector3.zero, mLocalScale = Vector3.one;
		internal Quaternion mLocalRotation = Quaternion.identity;
		internal Transform mParent;
		internal List<Transform> mChildren = new List<Transform>();

		public Vector3 localPosition { get { return mLocalPosition; } set { mLocalPosition = value; } }
		public Vector3 localScale { get { return mLocalScale; } set { mLocalScale = value; } }
		public Vector3 localEulerAngles { get { return mLocalRotation.eulerAngles; } set { mLocalRotation = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return mParent == null ? mLocalPosition : mParent.TransformPoint(mLocalPosition); }
			set { mLocalPosition = mParent == null ? value : mParent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return mParent == null ? mLocalRotation : mParent.rotation * mLocalRotation; }
			set { mLocalRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}
		public Vector3 eulerAngles { set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return mParent == null ? mLocalScale : Vector3.Scale(mParent.lossyScale, mLocalScale); } }

		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		// Shortest arc from Vector3.up.
		public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.AngleAxis(Vector3.Angle(Vector3.up, value), Vector3.Cross(Vector3.up, value)); } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Transform parent
		{
			get { return mParent; }
			set
			{
				if (ReferenceEquals(value, mParent)) return;
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				if ((object)mParent != null) mParent.mChildren.RemoveAll(x => ReferenceEquals(x, this));
				mParent = value;
				if (value != null) value.mChildren.Add(this);
				position = p; rotation = r;
				mLocalScale = value != null ? Vector3.Div(s, value.lossyScale) : s;
			}
		}

		public int childCount { get { return mChildren.Count; } }
		public Transform GetChild(int index) { return mChildren[index]; }
		/// <summary>
		/// Matches only direct children by exact name; Unity's Find also takes a slash-separated
		/// path down the hierarchy.
		/// </summary>
		public Transform Find(string name)
		{
			foreach (Transform c in mChildren) if (c.name == name) return c;
			return null;
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = mLocalPosition + mLocalRotation * Vector3.Scale(mLocalScale, p);
			return mParent == null ? v : mParent.TransformPoint(v);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (mParent != null) p = mParent.InverseTransformPoint(p);
			return Vector3.Div(Quaternion.Inverse(mLocalRotation) * (p - mLocalPosition), mLocalScale);
		}
		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }

		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d);
		}

		// In local axes.
		public void Rotate(float x, float y, float z) { mLocalRotation = mLocalRotation * Quaternion.Euler(x, y, z); }
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		// In local axes.
		public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }
	}
}
