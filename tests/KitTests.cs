using System.Collections.Generic;
using UnityEngine;
using Xunit;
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

// J14 touch controls kit, J15 demo menu.
public class KitTests : GameTest
{
	sendMUIEvents mSend;
	GameObject mPlayer;

	public KitTests() { MUIRec.Got.Clear(); }

	// "MUI_Camera" (orthographic, at z -10) with sendMUIEvents; "Player" far aside with a "Weapon" child; buttons on layer 10 at z 0.
	getMUIEvents[] Kit(float size, params (C c, T t, float x, float y)[] buttons)
	{
		var r = new getMUIEvents[buttons.Length];
		Host.Build(() =>
		{
			var cam = new GameObject("MUI_Camera").AddComponent<Camera>();
			cam.orthographic = true;
			cam.orthographicSize = size;
			cam.transform.position = new Vector3(0f, 0f, -10f);
			mSend = cam.gameObject.AddComponent<sendMUIEvents>();
			mSend.MUIObjectUseAcceleration = new List<GameObject>();
			mPlayer = new GameObject("Player") { tag = "Player" };
			mPlayer.AddComponent<MUIRec>();
			var w = new GameObject("Weapon");
			w.transform.parent = mPlayer.transform;
			mPlayer.transform.position = new Vector3(100f, 0f, 0f);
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
				r[i].canUseAcceleration = true;
			}
		});
		return r;
	}

	// One frame with a finger at world (x, y) in that phase (the device reports it as the mouse too).
	void Finger(TouchPhase p, float x, float y)
	{
		float k = Screen.height / 2f / mSend.camera.orthographicSize;
		var px = new Vector2(Screen.width / 2f + x * k, Screen.height / 2f + y * k);
		Host.MouseMove(px.x, px.y);
		Host.SetTouches(new Touch { position = px, phase = p });
		Host.Step();
	}

	static float Pref(string key) { return PlayerPrefs.GetFloat("isOVER_" + key + "_button"); }

	static GameObject Bolt(float x, float vz)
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

	[Theory]
	[InlineData(960, 640, 5.8f)]
	[InlineData(1600, 1000, 5.4f)]
	[InlineData(1280, 720, 5f)]
	[InlineData(1024, 768, 7f)]
	public void CameraSizeFollowsAspectBand(int w, int h, float size)
	{
		Host.SetScreen(w, h);
		Kit(7f);
		Host.Step();
		Assert.Equal(size, mSend.camera.orthographicSize);
	}

	[Fact]
	public void TouchesReachLayer10ButtonsByPhaseAndRelease()
	{
		var b = Kit(5f, (C.jump, T.tapOver, -6f, -3f), (C.shootAutomatic, T.stationaryOver, 6f, -3f));
		Host.Step();
		Finger(TouchPhase.Stationary, -6f, -3f);
		Finger(TouchPhase.Began, 6f, -3f);
		Finger(TouchPhase.Moved, 6f, -3f);
		Assert.Empty(MUIRec.Got);
		Assert.Equal(0f, Pref("shoot"));
		foreach (TouchPhase end in new[] { TouchPhase.Ended, TouchPhase.Canceled })
		{
			Finger(TouchPhase.Stationary, 6f, -3f);
			Assert.Equal(1f, Pref("shoot"));
			Finger(end, 6f, -3f);
			Assert.Equal(0f, Pref("shoot"));
		}
		Finger(TouchPhase.Stationary, 6f, -3f);
		Host.SetTouches();
		Host.Step();
		Assert.Equal(0f, Pref("shoot"));
		b[1].gameObject.layer = 0;
		Finger(TouchPhase.Stationary, 6f, -3f);
		Assert.Equal(0f, Pref("shoot"));
	}

	// Tilt (0.1, 0.3) reads x 0.5 after the inclination factor.
	[Theory]
	[InlineData(C.moveLeft, "moveLeft", -1f, -0.3f)]
	[InlineData(C.moveRight, "moveRight", 1f, -0.3f)]
	[InlineData(C.moveForward, "moveForward", 1f, 0.5f)]
	[InlineData(C.moveBack, "moveBack", -1f, 0.5f)]
	[InlineData(C.camera_RotateLeft, "cameraRotateLeft", -1f, -0.3f)]
	[InlineData(C.camera_RotateRight, "cameraRotateRight", 1f, -0.3f)]
	[InlineData(C.camera_RotateUp, "cameraRotateUP", 1f, -0.5f)]
	[InlineData(C.camera_RotateDown, "cameraRotateDown", -1f, -0.5f)]
	public void ButtonValuesFixedOrTilt(C c, string key, float value, float tilt)
	{
		Kit(5f, (c, T.stationaryOver, 0f, 0f));
		Host.Step();
		Finger(TouchPhase.Stationary, 0f, 0f);
		Assert.Equal(value, Pref(key));
		Host.SetTouches();
		Host.Step();
		Assert.Equal(0f, Pref(key));

		Host.Reset();
		var b = Kit(5f, (c, T.stationaryOver, 0f, 0f))[0];
		mSend.useInputAccelerationToMove = true;
		Host.Acceleration = new Vector3(0.1f, 0.3f, 0f);
		Host.Run(0.1f);
		Assert.Equal(tilt, Pref(key), 4);
		Assert.False(b.renderer.enabled);
	}

	[Fact]
	public void JoystickStoresForwardAndTurnThenSnapsBack()
	{
		var j = Kit(5f, (C.moveJoystick, T.moveOver, 0f, -3f))[0];
		j.joystickOnlyForwardBackward = true;
		Host.Step();
		Finger(TouchPhase.Moved, 0.45f, -2.7f);
		Assert.Equal((1f, 0.1f), (Pref("moveBack"), Pref("moveRight")));
		Assert.Equal(-2.7f, j.transform.position.y, 3);
		Finger(TouchPhase.Moved, -0.4f, -3.1f);
		Assert.Equal((-1f, -0.1f), (Pref("moveBack"), Pref("moveRight")));
		Finger(TouchPhase.Ended, -0.4f, -3.1f);
		Assert.True(j.transform.position == new Vector3(0f, -3f, 0f));
		Assert.Equal((0f, 0f), (Pref("moveBack"), Pref("moveRight")));
	}

	[Theory]
	[InlineData(C.jump, "Player:Jump")]
	[InlineData(C.punch, "Player:Punch")]
	[InlineData(C.shoot, "Player:Shoot")]
	[InlineData(C.changeWeapon, "Player:ChangeWeapon,Weapon:ChangeWeapon")]
	public void Job14_TapCommandsReachPlayer(C c, string got)
	{
		Kit(5f, (c, T.tapOver, 0f, 0f));
		Host.Step();
		Finger(TouchPhase.Began, 0f, 0f);
		Assert.Equal(got, string.Join(",", MUIRec.Got));
	}

	// Shoot clip 0.5 s: a bolt 0.4 s into each cycle while held, none after release.
	[Fact]
	public void AutomaticFireSpawnsEachCycleWhileHeld()
	{
		Kit(5f, (C.shootAutomatic, T.stationaryOver, 0f, 0f));
		Host.Build(() =>
		{
			mPlayer.AddComponent<Animation>().AddClip(new AnimationClip { length = 0.5f }, "shoot");
			var s = mPlayer.AddComponent<ShootingExample>();
			s.spawnPoint = s.gun = s.ammo = mPlayer.transform.Find("Weapon");
			s.projectile = Host.Prefab(Bolt(0f, 0f));
		});
		int Bolts() => GameObject.FindGameObjectsWithTag("Bolt").Length;
		Host.Step();
		Finger(TouchPhase.Stationary, 0f, 0f);
		Host.Run(0.3f);
		Assert.Equal(0, Bolts());
		Host.Run(0.2f);
		Assert.Equal(1, Bolts());
		Host.Run(0.5f);
		Assert.Equal(2, Bolts());
		Host.SetTouches();
		Host.Run(0.9f);
		Assert.Equal(2, Bolts());
	}

	[Fact]
	public void ProjectileStopsOnImpactAndGoesOrGoesAfter2s()
	{
		GameObject hit = null, miss = null;
		Host.Build(() =>
		{
			new GameObject("Wall").AddComponent<BoxCollider>().transform.position = new Vector3(0f, 0f, 5f);
			hit = Bolt(0f, 10f);
			miss = Bolt(10f, -10f);
		});
		Host.Run(0.5f);
		Assert.True(hit && hit.rigidbody.velocity == Vector3.zero && hit.transform.position.z < 5f);
		Host.Run(0.25f);
		Assert.False(hit);
		Host.Run(1.2f);
		Assert.True(miss);
		Host.Run(0.1f);
		Assert.False(miss);
	}

	static void Menu()
	{
		var m = new GameObject("Menu");
		m.AddComponent<webPlayerGUI>();
		m.AddComponent<webPlayerBack>();
	}

	[Fact]
	public void Job15_EachDemoButtonLoadsItsSceneAndMainMenuLoads0()
	{
		string[] names = { "Main Menu", "Demo 1", "Demo 1 Joystick", "Demo 2", "Demo 2 COL", "Demo 3", "Demo 3 Joystick", "FPS Tutorial", "FPS Tutorial Joystick" };
		for (int i = 0; i <= 8; i++) { int k = i; Host.RegisterScene(i, () => { Menu(); new GameObject("Scene" + k); }); }
		Host.LoadScene(0);
		for (int i = 8; i >= 0; i--)
		{
			Host.PressButton(names[i]);
			Host.Step();
			Assert.Equal(i, Application.loadedLevel);
			Assert.NotNull(GameObject.Find("Scene" + i));
		}
	}

	[Fact]
	public void BackObjectGoesWhenNotShown()
	{
		GameObject b = null;
		Host.Build(() => (b = new GameObject("Back")).AddComponent<webPlayerBack>().showBackButton = false);
		Host.Step();
		Assert.False(b);
	}
}
