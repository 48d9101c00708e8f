// The start: does the host's part (scenes, frames, input) and plays like a player, printing what the game shows.
// `dotnet run --project example` plays classic mode; add `standard` for standard mode, `challenge` or `career` for those stacks,
// `kit` for the touch kit's demo (KitExample).
using System;
using UnityEngine;

/// <summary>
/// Picks a game stack from the first argument and plays it. Classic and standard mode go through
/// the menu scenes registered by Scenes.
/// </summary>
static class Program
{
	/// <summary>
	/// Only "challenge", "career", "kit" and "standard" are recognised. Any other argument, or
	/// none, plays classic mode.
	/// </summary>
	static void Main(string[] args)
	{
		if (args.Length > 0 && args[0] == "challenge") { ChallengeExample.Play(); return; }
		if (args.Length > 0 && args[0] == "career") { CareerExample.Play(); return; }
		if (args.Length > 0 && args[0] == "kit") { KitExample.Play(); return; }
		bool standard = args.Length > 0 && args[0] == "standard";
		Host.Reset();
		Host.Quiet = true;
		Scenes.Register();
		Host.LoadScene(0);
		// One second lets the menu scene start and show MainMenuScreen before the tap.
		Host.Run(1f);
		Report("menu shown");
		string mode = standard ? "StandardMode" : "ClassicMode";
		Scenes.Tap(mode);
		Report("tapped " + mode);
		Host.Run(1.5f);
		Report("scene loaded");
		Scenes.Tap("StartGameButton");
		Host.Run(1f);
		Report("tapped StartGameButton");
		if (standard) PlayStandard();
		else PlayClassic();
	}

	static void PlayClassic()
	{
		var rig = UnityEngine.Object.FindObjectOfType<ArrowDragAndTarget>();
		var bar = GameObject.Find("/ControlsManager/PowerBar/progressBar2").guiTexture;
		Transform apple = GameObject.FindWithTag("Apple").transform;
		// The aim uses full speed because the drag below reaches full pull.
		Vector2 at = Scenes.AimPoint(apple.position, Scenes.MaxSpeed);
		Console.WriteLine($"  apple at {V(apple.position)}; aiming from screen ({at.x:0},{at.y:0}) with gravity {Physics.gravity.y}");
		Host.MouseDown(at.x, at.y);
		Host.Step();
		Report("mouse pressed");
		// Forty frames of 4 px each move the mouse 160 px right, the same point the release uses,
		// with a printout every tenth frame.
		for (int i = 1; i <= 40; i++)
		{
			Host.MouseMove(at.x + 4f * i, at.y);
			Host.Step();
			if (i % 10 == 0)
				Console.WriteLine($"  drag right {4 * i,3} px: string pulled {Vector3.Distance(rig._stringPoint.position, rig._stringInitialPoint.position):0.00} of 1.00, power bar width {bar.pixelInset.width:0} (y {bar.pixelInset.y:0}, height {bar.pixelInset.height:0}), bow aims {V(rig._lookAtPivotPoint.forward)}");
		}
		Host.MouseUp(at.x + 160f, at.y);
		Host.Step();
		Report("mouse released");
		// With no camera passed in, Follow returns as soon as the apple is hit.
		Follow(apple, null);
		Finish();
		Host.Run(0.6f);
		Scenes.Tap("NextLevel");
		Host.Run(1f);
		Report("tapped NextLevel");
	}

	// Standard mode: a click aims, then the mouse drags the thumb (JoystickControlsManager) up to pull and lets go to fire.
	static void PlayStandard()
	{
		var pad = UnityEngine.Object.FindObjectOfType<JoystickControlsManager>();
		var rig = pad._arrowDragAndTargetManager;
		var bar = GameObject.Find("/ControlsManager/PowerBar/progressBar2").guiTexture;
		Transform apple = GameObject.FindWithTag("Apple").transform, cam = GameObject.Find("/MainBody/MainCameraParent").transform;
		Vector3 start = cam.position;
		// The two misses use pull 0 and then 0.5, so two arrows are spent before the aimed third
		// shot.
		Miss(pad, cam, "miss", 0f);
		Miss(pad, cam, "quick second shot", 0.5f);
		Host.Run(1f);
		Console.WriteLine($"  third arrow: camera at {V(cam.position)} (start {V(start)}), facing {V(cam.forward)}, field of view {Camera.main.fieldOfView:0}");
		Vector2 at = Scenes.AimPoint(apple.position, Scenes.MaxSpeed);
		Console.WriteLine($"  apple at {V(apple.position)}; click aims at screen ({at.x:0},{at.y:0}) with gravity {Physics.gravity.y}");
		Scenes.Click(at);
		Vector2 th = Scenes.Centre(pad._speedThumb);
		// The thumb's y range of 60 to 200 is printed as 20 to 160. The drag covers their
		// difference, 140 px.
		float min = pad._minPixelInset_Y - 40f, max = pad._maxPixelInset_Y - 40f;
		Console.WriteLine($"  thumb pressed at screen ({th.x:0},{th.y:0}), dragged up");
		Host.MouseDown(th.x, th.y);
		Host.Step();
		for (int i = 1; i <= 30; i++)
		{
			// 140 px over 30 steps comes to about 4.7 px a frame, reaching the top on step 30.
			Host.MouseMove(th.x, th.y + (max - min) * i / 30f);
			Host.Step();
			if (i % 10 == 0)
				Console.WriteLine($"  thumb at y {pad._speedThumb.pixelInset.y:0} of {min:0}..{max:0}: string pulled {Vector3.Distance(rig._stringPoint.position, rig._stringInitialPoint.position):0.00} of 1.00, field of view {Camera.main.fieldOfView:0}, power bar width {bar.pixelInset.width:0}");
		}
		Host.MouseUp(th.x, th.y + max - min);
		Host.Step();
		Report("thumb released");
		Follow(apple, cam);
		Finish();
		Console.WriteLine($"  camera still at {V(cam.position)}");
	}

	// Standard mode: a click aims at the ground 8 ahead, a flick of the thumb to that pull fires at once; prints the camera until the arrow sticks.
	static void Miss(JoystickControlsManager pad, Transform cam, string what, float pull)
	{
		var arrow = pad._arrowDragAndTargetManager._lookAtPivotPoint.Find("Arrow(Clone)").rigidbody;
		// The aim speed follows the pull linearly: pull 0.5 gives 20 + 20 × 0.5 = 30, the speed
		// the flick should fire at.
		Scenes.Click(Scenes.AimPoint(new Vector3(0f, 0f, 8f), Scenes.MinSpeed + (Scenes.MaxSpeed - Scenes.MinSpeed) * pull));
		Vector2 th = Scenes.Centre(pad._speedThumb);
		// For pull 0.5 this is 0.5 × 140 = 70 px. For pull 0 the thumb does not move, and the shot
		// fires at minimum speed.
		float dy = pull * (pad._maxPixelInset_Y - pad._minPixelInset_Y);
		Host.MouseDown(th.x, th.y);
		Host.Step();
		Host.MouseMove(th.x, th.y + dy);
		Host.Step();
		Console.WriteLine($"  thumb flicked up {dy:0} px: field of view {Camera.main.fieldOfView:0}");
		Host.MouseUp(th.x, th.y + dy);
		Host.Step();
		Report(what + " released");
		// The arrow becomes kinematic when it sticks in scenery. Until then, every eighth frame
		// prints it and the camera.
		for (int f = 0; !arrow.isKinematic; f++, Host.Step())
			if (f % 8 == 0) Console.WriteLine($"  arrow at {V(arrow.transform.position)}  camera at {V(cam.position)}");
		Report(what + ": scenery hit");
		Console.WriteLine($"  arrow stuck at {V(arrow.transform.position)}  camera at {V(cam.position)}");
	}

	// Steps frames while the arrow flies, printing it (and the camera when given) until the apple is hit and a bit after.
	static void Follow(Transform apple, Transform cam)
	{
		var arrow = GameObject.Find("Arrow(Clone)").rigidbody;
		var follow = cam != null ? cam.GetComponent<CameraMovementManager>() : null;
		// The loop is capped at 300 frames. hit stays -1 until the frame the apple is deactivated.
		for (int f = 0, hit = -1; f < 300; f++)
		{
			if (hit < 0 && !apple.gameObject.activeSelf) { hit = f; Report("apple hit"); }
			bool flying = arrow != null && !arrow.isKinematic;
			// Without a camera, stopping needs only the hit. With one, it also waits for the
			// follow camera to switch itself off.
			bool stopped = hit >= 0 && (cam == null || !follow.enabled);
			// Prints every 4th frame before the hit and every 8th after, plus the final line.
			if (f % (hit < 0 ? 4 : 8) == 0 || stopped)
				Console.WriteLine("  " + (flying ? $"arrow at {V(arrow.transform.position)} speed {arrow.velocity.magnitude:0.0}" : "arrow down")
					+ (cam != null ? $"  camera at {V(cam.position)}{(follow.enabled ? "" : ", follow camera stopped")}" : ""));
			if (stopped) return;
			Host.Step();
		}
	}

	// The level-complete screen a second after the hit, with its score.
	static void Finish()
	{
		Host.Run(1.2f);
		Report("after the hit");
		// The cast yields null when another screen, such as a failure screen, is shown, and then
		// the score line is skipped.
		var done = Scenes.Shown() as LevelCompletionScreen;
		if (done != null) Console.WriteLine($"  LevelCompleteScreen shows score {done._scoreText.text}, best {done._bestScoreText.text}");
	}

	static string V(Vector3 v) { return $"({v.x:0.00}, {v.y:0.00}, {v.z:0.00})"; }

	static void Report(string step)
	{
		string line = $"[{Time.time,5:0.00}s] {step,-24} scene {Application.loadedLevel}  screen {Scenes.ShownName() ?? "-"}";
		var gm = GameObject.Find("GameManager");
		// GameManager exists only in the game scenes, so the menu gets just scene, screen and
		// coins.
		if (gm != null)
		{
			bool side = Application.loadedLevel == 1;
			// In scene 1 the arrow counter sits under StatsManager, as Scenes.Game builds it.
			// Scene 1 also keeps its best score under a separate key.
			var arrows = GameObject.Find(side ? "/GameManager/StatsManager/ArrowsLeft_Value" : "/GameManager/ArrowsLeft_Value").guiText;
			line += $"  status {GameManager.instance._gameCurrentStatus}  stage {GameObject.Find("/GameManager/Stage_Value").guiText.text} level {GameObject.Find("/GameManager/Level_Value").guiText.text}"
				+ $"  score {gm.GetComponent<ScoreManager>().GetGameScore()}  best {PlayerPrefs.GetInt(side ? "SideViewBest" : "FPSBest")}  arrows left {(arrows.text == "" ? "-" : arrows.text)}";
		}
		Console.WriteLine(line + $"  coins {PlayerPrefs.GetInt("AS3D_Coins")}");
	}
}
