// The touch-controls kit and its demo menu, built the host's way, and a short play of them (`dotnet run --project example -- kit`).
// Scene 0 is the demo menu; the menu's own scenes 1-8 are each a kit scene with a Main Menu button. Art is blank.
using System;
using System.Collections.Generic;
using UnityEngine;
using C = getMUIEvents.MUICommand;
using T = getMUIEvents.MUICommandButtType;

// The player's side of the kit: records the messages it gets.
public class MUIRec : MonoBehaviour
{
	public static List<string> Got = new List<string>();
	void MUI_Jump() { Got.Add(name + ":Jump"); }
	void MUI_Punch() { Got.Add(name + ":Punch"); }
	void MUI_Shoot() { Got.Add(name + ":Shoot"); }
	void MUI_ChangeWeapon() { Got.Add(name + ":ChangeWeapon"); }
}

public static class KitExample
{
	public static sendMUIEvents Send;
	public static GameObject Player;
	// The demo menu's buttons, scene 1 to 8.
	public static readonly string[] Demos = { "Demo 1", "Demo 1 Joystick", "Demo 2", "Demo 2 COL", "Demo 3", "Demo 3 Joystick", "FPS Tutorial", "FPS Tutorial Joystick" };

	public static void Register()
	{
		Host.RegisterScene(0, () => new GameObject("Menu").AddComponent<webPlayerGUI>());
		for (int i = 1; i <= 8; i++) { int k = i; Host.RegisterScene(i, () => Demo(k)); }
	}

	// A kit scene: move buttons, jump, automatic fire and a joystick; a wall in front of the player. Demo 3 (scene 5, mobile only) moves by tilt.
	static void Demo(int scene)
	{
		new GameObject("Back").AddComponent<webPlayerBack>();
		Scene(5f, (C.moveLeft, T.stationaryOver, -6f, -3f), (C.moveRight, T.stationaryOver, -4f, -3f), (C.moveForward, T.stationaryOver, -5f, -1f),
			(C.moveJoystick, T.moveOver, 0f, -3f), (C.shootAutomatic, T.stationaryOver, 4f, -3f), (C.jump, T.tapOver, 6f, -3f));
		Send.useInputAccelerationToMove = scene == 5;
		Shooter();
		new GameObject("Wall").AddComponent<BoxCollider>().transform.position = Player.transform.position + new Vector3(0f, 0f, 5f);
	}

	// "MUI_Camera" (orthographic, at z -10) with sendMUIEvents; "Player" far aside with a "Weapon" child; buttons on layer 10 at z 0.
	public static getMUIEvents[] Kit(float size, params (C c, T t, float x, float y)[] buttons)
	{
		getMUIEvents[] r = null;
		Host.Build(() => r = Scene(size, buttons));
		return r;
	}

	static getMUIEvents[] Scene(float size, params (C c, T t, float x, float y)[] buttons)
	{
		var r = new getMUIEvents[buttons.Length];
		var cam = new GameObject("MUI_Camera").AddComponent<Camera>();
		cam.orthographic = true;
		cam.orthographicSize = size;
		cam.transform.position = new Vector3(0f, 0f, -10f);
		Send = cam.gameObject.AddComponent<sendMUIEvents>();
		Send.MUIObjectUseAcceleration = new List<GameObject>();
		Player = new GameObject("Player") { tag = "Player" };
		Player.AddComponent<MUIRec>();
		var w = new GameObject("Weapon");
		w.transform.parent = Player.transform;
		Player.transform.position = new Vector3(100f, 0f, 0f);
		w.AddComponent<MUIRec>();
		for (int i = 0; i < buttons.Length; i++)
		{
			var b = new GameObject(buttons[i].c.ToString()) { tag = "MUICommand", layer = 10 };
			b.transform.position = new Vector3(buttons[i].x, buttons[i].y, 0f);
			b.AddComponent<BoxCollider>();
			b.AddComponent<Renderer>().sharedMaterial = new Material();
			r[i] = b.AddComponent<getMUIEvents>();
			r[i]._MUICommand = buttons[i].c;
			r[i]._MUICommandButtType = buttons[i].t;
			r[i].doLog = false;
			r[i].canUseAcceleration = buttons[i].c < C.jump;	// the move and camera buttons
		}
		return r;
	}

	// The player's gun: shoot clip 0.5 s, bolts from the "Weapon".
	public static ShootingExample Shooter()
	{
		Player.AddComponent<Animation>().AddClip(new AnimationClip { length = 0.5f }, "shoot");
		var s = Player.AddComponent<ShootingExample>();
		s.spawnPoint = s.gun = s.ammo = Player.transform.Find("Weapon");
		s.projectile = Host.Prefab(Bolt(0f, 0f));
		return s;
	}

	public static GameObject Bolt(float x, float vz)
	{
		var b = new GameObject("Bolt") { tag = "Bolt" };
		b.transform.position = new Vector3(x, 0f, 0f);
		var r = b.AddComponent<Rigidbody>();
		r.useGravity = false;
		r.velocity = new Vector3(0f, 0f, vz);
		b.AddComponent<BoxCollider>();
		b.AddComponent<CollisionEffects>();
		return b;
	}

	// One frame with a finger at world (x, y) in that phase.
	public static void Finger(TouchPhase p, float x, float y)
	{
		float k = Screen.height / 2f / Send.camera.orthographicSize;
		Host.SetTouches(new Touch { position = new Vector2(Screen.width / 2f + x * k, Screen.height / 2f + y * k), phase = p });
		Host.Step();
	}

	static void Lift() { Host.SetTouches(); Host.Step(); }

	public static float Pref(string key) { return PlayerPrefs.GetFloat("isOVER_" + key + "_button"); }

	static void Say(string what) { Console.WriteLine($"[{Time.time,5:0.00}s] scene {Application.loadedLevel}  {what}"); }

	static string Prefs(params string[] keys) { return string.Join(", ", Array.ConvertAll(keys, k => $"{k} {Pref(k):0.##}")); }

	static int Bolts() { return GameObject.FindGameObjectsWithTag("Bolt").Length; }

	// Steps that long; the bolts out meanwhile that were not out before.
	static readonly HashSet<GameObject> sSeen = new HashSet<GameObject>();
	static int NewBolts(float seconds)
	{
		int before = sSeen.Count;
		for (float t = 0f; t < seconds; t += 1f / 60f) { sSeen.UnionWith(GameObject.FindGameObjectsWithTag("Bolt")); Host.Step(); }
		return sSeen.Count - before;
	}

	public static void Play()
	{
		Host.Reset();
		Host.Quiet = true;
		Register();
		Host.LoadScene(0);
		Host.Step();
		Say("demo menu");
		Host.PressButton("Demo 1");
		Host.Run(0.1f);
		Say($"pressed Demo 1: {GameObject.FindGameObjectsWithTag("MUICommand").Length} buttons and a Player");
		Finger(TouchPhase.Began, 6f, -3f);
		Finger(TouchPhase.Ended, 6f, -3f);
		Say("tap on jump: player got " + string.Join(", ", MUIRec.Got));
		Finger(TouchPhase.Stationary, -5f, -1f);
		Host.Run(0.5f);
		Say("finger held on moveForward: " + Prefs("moveForward"));
		Lift();
		Say("finger lifted: " + Prefs("moveForward"));
		Finger(TouchPhase.Moved, 0.4f, -2.7f);
		Say("joystick dragged up and right: " + Prefs("moveBack", "moveRight"));
		Finger(TouchPhase.Ended, 0.4f, -2.7f);
		Say("joystick let go: " + Prefs("moveBack", "moveRight"));
		Finger(TouchPhase.Stationary, 4f, -3f);
		Host.Run(0.45f);
		var bolt = GameObject.FindWithTag("Bolt").transform;
		sSeen.Add(bolt.gameObject);
		Say($"automatic fire held: a bolt out at z {bolt.position.z:0.00}, speed {bolt.rigidbody.velocity.magnitude:0.0}");
		Host.Run(0.25f);
		Say($"the bolt hit the wall (z 4.5..5.5): at z {bolt.position.z:0.00}, speed {bolt.rigidbody.velocity.magnitude:0.0}");
		Say($"held 1 s more: {NewBolts(1f)} more bolts");
		Lift();
		Say($"fire released, 1 s on: {NewBolts(1f)} new bolts, {Bolts()} out");
		Player.GetComponent<ShootingExample>().useMUI = false;
		Host.ButtonDown("Fire1");
		Say($"gun set to Fire1, Fire1 held 1.5 s: {NewBolts(1.5f)} bolts");
		Host.ButtonUp("Fire1");
		Say($"Fire1 released, 1 s on: {NewBolts(1f)} new bolts");
		Host.PressButton("Main Menu");
		Host.Step();
		Say("pressed Main Menu");
		Host.PressButton("Demo 3");
		Host.Step();
		Host.Acceleration = new Vector3(0.1f, 0.3f, 0f);
		Host.Run(0.1f);
		Say("pressed Demo 3, device tilted (0.1, 0.3): " + Prefs("moveForward", "moveLeft"));
		Host.PressButton("Main Menu");
		Host.Step();
		Say("pressed Main Menu");
	}
}
