/*
 * Drives the touch controls kit and the demo menu frame by frame through Host. A test builds a kit
 * of buttons with Kit and steps one frame so they are set up. It then feeds touch phases with
 * Finger and checks either the value read by Pref or the receiver calls collected in MUIRec.Got.
 * Host and the recorder list are shared, so each test starts from GameTest's reset and from the
 * list cleared in the constructor.
 */
using UnityEngine;
using Xunit;
using C = getMUIEvents.MUICommand;
using T = getMUIEvents.MUICommandButtType;
using static KitExample;

// J14 touch controls kit, J15 demo menu.
public class KitTests : GameTest
{
	/// <summary>
	/// Got collects calls across tests, so it is emptied here; otherwise a row of the tap test
	/// would also see the previous row's calls.
	/// </summary>
	public KitTests() { MUIRec.Got.Clear(); }

	/// <summary>
	/// Rows are screen width, height and the size expected for a base of 7. Only 4:3 (1024x768)
	/// keeps 7, while 3:2 gives 5.8, 16:10 gives 5.4 and 16:9 gives 5.
	/// </summary>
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
		Assert.Equal(size, Send.camera.orthographicSize);
	}

	[Fact]
	public void TouchesReachLayer10ButtonsByPhaseAndRelease()
	{
		var b = Kit(5f, (C.jump, T.tapOver, -6f, -3f), (C.shootAutomatic, T.stationaryOver, 6f, -3f));
		Host.Step();
		// Stationary on the tap button sends nothing, and Began or Moved on the stationary button
		// leave shoot at 0; only a Stationary touch sets it to 1.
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
		// Lifting every finger with no end phase reported must also clear the held value, as must
		// moving the button off its layer.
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
		// Each row gives the value a stationary touch stores and the one that 0.1 s of tilt (0.1,
		// 0.3) stores. Left and right, like the two horizontal rotations, store -0.3 in either
		// direction.
		Kit(5f, (c, T.stationaryOver, 0f, 0f));
		Host.Step();
		Finger(TouchPhase.Stationary, 0f, 0f);
		Assert.Equal(value, Pref(key));
		Host.SetTouches();
		Host.Step();
		Assert.Equal(0f, Pref(key));

		Host.Reset();
		var b = Kit(5f, (c, T.stationaryOver, 0f, 0f))[0];
		Send.useInputAccelerationToMove = true;
		Host.Acceleration = new Vector3(0.1f, 0.3f, 0f);
		Host.Run(0.1f);
		Assert.Equal(tilt, Pref(key), 4);
		Assert.False(b.renderer.enabled);
	}

	[Fact]
	public void JoystickStoresForwardAndTurnThenSnapsBack()
	{
		// From the stick's centre (0, -3), a touch at (0.45, -2.7) stores moveBack 1 and moveRight
		// 0.1, and one at (-0.4, -3.1) flips both signs. The turn stays at 0.1 although dx
		// differs, and the stick follows the finger's y.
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

	/// <summary>
	/// Each row lists the calls as type and method joined by commas; changeWeapon reaches the
	/// player first, then the weapon.
	/// </summary>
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

	// Shoot clip 0.5 s: a bolt 0.4 s into each cycle while the kit's button or Fire1 is held, none after release.
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void AutomaticFireSpawnsEachCycleWhileHeld(bool mui)
	{
		Kit(5f, (C.shootAutomatic, T.stationaryOver, 0f, 0f));
		Host.Build(() => Shooter().useMUI = mui);
		int Bolts() => GameObject.FindGameObjectsWithTag("Bolt").Length;
		Host.Step();
		if (mui) Finger(TouchPhase.Stationary, 0f, 0f);
		else Host.ButtonDown("Fire1");
		// Worked: bolts come at 0.4 s and 0.9 s, so there are none by 0.3 s, one by 0.5 s and two
		// by 1.0 s.
		Host.Run(0.3f);
		Assert.Equal(0, Bolts());
		Host.Run(0.2f);
		Assert.Equal(1, Bolts());
		Host.Run(0.5f);
		Assert.Equal(2, Bolts());
		Host.SetTouches();
		Host.ButtonUp("Fire1");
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
		// The hit bolt rests short of the wall at z 5 with zero velocity and is gone by 0.75 s.
		// The miss lasts through 1.95 s and is gone by 2.05 s. A destroyed object converts to
		// false.
		Assert.True(hit && hit.rigidbody.velocity == Vector3.zero && hit.transform.position.z < 5f);
		Host.Run(0.25f);
		Assert.False(hit);
		Host.Run(1.2f);
		Assert.True(miss);
		Host.Run(0.1f);
		Assert.False(miss);
	}

	[Fact]
	public void Job15_EachDemoButtonLoadsItsSceneAndMainMenuLoads0()
	{
		// Each of the eight demo buttons loads the scene of its index, 1 to 8, with a MUI camera
		// in it; Main Menu loads scene 0 again before the next button.
		Register();
		Host.LoadScene(0);
		for (int i = 1; i <= 8; i++)
		{
			Host.PressButton(Demos[i - 1]);
			Host.Step();
			Assert.Equal(i, Application.loadedLevel);
			Assert.NotNull(GameObject.Find("MUI_Camera"));
			Host.PressButton("Main Menu");
			Host.Step();
			Assert.Equal(0, Application.loadedLevel);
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
