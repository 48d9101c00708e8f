// Part of the UnityEngine stand-in for the engine that can't be had here: a component that can be switched off.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool mEnabled = true;

		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (value == mEnabled) return;
				mEnabled = value;
				if (this is MonoBehaviour m && mAwoken && gameObject.activeInHierarchy)
					Messages.Call(m, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}
}
