// Part of the UnityEngine stand-in for the engine that can't be had here: the host side that builds scenes, runs frames and feeds input.
using System;

namespace UnityEngine
{
	public static class Host
	{
		public static bool Quiet;
		public static RuntimePlatform Platform = RuntimePlatform.WindowsPlayer;
		public static Vector3 Acceleration;

		// Clears everything between tests; statics of the scripts are theirs to reset.
		public static void Reset()
		{
			World.Clear(false);
			World.Scenes.Clear();
			World.PendingLevel = -1;
			World.Building = false;
			PlayerPrefs.DeleteAll();
			Input.Reset();
			GUI.sPressed.Clear();
			Acceleration = Vector3.zero;
			Time.Reset();
			Physics.ResetState();
			AudioListener.volume = 1f;
			Screen.width = 960; Screen.height = 640;
			Platform = RuntimePlatform.WindowsPlayer;
			Application.loadedLevel = 0;
		}

		public static void RegisterScene(int index, Action builder) { World.Scenes[index] = builder; }
		public static void LoadScene(int index) { World.LoadScene(index); }

		// Awake/OnEnable of what the builder adds run after it returns, in creation order.
		public static void Build(Action builder) { World.Build(builder); }

		// Marks go and its subtree as a template: no messages, not found, no physics; Instantiate makes live copies.
		public static GameObject Prefab(GameObject go)
		{
			go.mPrefab = true;
			World.Objects.Remove(go);
			foreach (Transform ch in go.transform.mChildren) Prefab(ch.gameObject);
			return go;
		}

		public static void Step(float dt = 1f / 60f) { World.Step(dt); }
		public static void Run(float seconds, float dt = 1f / 60f)
		{
			double end = Time.mTime + seconds - dt * 0.5;
			while (Time.mTime < end) World.Step(dt);
		}

		public static void MouseDown(float x, float y) { Input.mousePosition = new Vector3(x, y, 0f); Input.mMouseHeld = true; Input.mMouseDown = true; }
		public static void MouseMove(float x, float y) { Input.mousePosition = new Vector3(x, y, 0f); }
		public static void MouseUp(float x, float y) { Input.mousePosition = new Vector3(x, y, 0f); Input.mMouseHeld = false; Input.mMouseUp = true; }
		// The mouse follows the first touch, as the engine's does by default.
		public static void SetTouches(params Touch[] touches) { Input.mTouches = touches; if (touches.Length > 0) Input.mousePosition = touches[0].position; }
		// Scripts ask only for key releases.
		public static void KeyDown(KeyCode k) { }
		public static void KeyUp(KeyCode k) { Input.mKeysUp.Add(k); }
		public static void ButtonDown(string name) { Input.mButtonsHeld.Add(name); }
		public static void ButtonUp(string name) { Input.mButtonsHeld.Remove(name); }
		public static void PressButton(string text) { GUI.sPressed.Add(text); }
		public static void SetScreen(int w, int h) { Screen.width = w; Screen.height = h; }
	}
}
