// Part of the UnityEngine stand-in for the engine that can't be had here: view maths only, nothing is drawn.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float aspect => Screen.width / (float)Screen.height;

		// First enabled camera on an active object tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (Camera c in World.Components<Camera>())
					if (c.enabled && c.gameObject.tag == "MainCamera") return c;
				return null;
			}
		}

		// Camera-space offset of a screen point at depth z (x right, y up, z forward).
		Vector3 Local(Vector3 p, float z)
		{
			float nx = 2f * p.x / Screen.width - 1f, ny = 2f * p.y / Screen.height - 1f;
			float h = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * z;
			return new Vector3(nx * h * aspect, ny * h, z);
		}

		// From the near plane (0.3 ahead) through the screen point (pixels, origin bottom-left).
		public Ray ScreenPointToRay(Vector3 position)
		{
			Transform t = transform;
			Vector3 o = t.position + t.rotation * Local(position, 0.3f);
			return new Ray(o, t.rotation * (orthographic ? Vector3.forward : Local(position, 1f)));
		}

		// position.z is the distance in front of the camera.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + transform.rotation * Local(position, position.z);
		}
	}
}
