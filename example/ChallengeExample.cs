// The challenge stack (StartSequenceOther): its scene, built the host's way, and a short play with the mouse.
using System;
using UnityEngine;

/// <summary>
/// Drives the challenge stack without a scene file: Scene assembles the objects and wiring the
/// scripts look up, and Play presses, drags and releases the mouse like a player while printing
/// GameStatus after each step.
/// </summary>
public static class ChallengeExample
{
	// Stage 9 level 3 is the one LevelManager.baseInit creates; its gravity is -12. The level holds an apple at each of at.
	public static void Scene(int apples = 3, int limit = 5, bool consecutive = false, params Vector3[] at)
	{
		var gc = StackKit.O("GameController");
		var seq = gc.AddComponent<StartSequenceOther>();
		gc.AddComponent<MyEvent>();
		var status = gc.AddComponent<GameStatus>();
		// One slot per arrow the level allows, so the array length always equals limit.
		status._conjugativeShotCount = new int[limit];
		var gen = gc.AddComponent<ArrowGeneration>();
		gc.AddComponent<InputCont>();
		gc.AddComponent<RagDollAnimation>();
		gc.AddComponent<CheckPlatform>()._gameController = gc.transform;
		// Play prints this camera's x before and after the first half second, so the start at x 2
		// is what the slide is measured from.
		var cam = StackKit.Cam(2, 2, -5);
		var lm = StackKit.O("LevelManager").AddComponent<LevelManager>();
		seq._levelManager = lm.transform;
		lm._gameController = gc.transform;
		lm._camera = cam.transform;
		lm._camMovePostion = StackKit.Points(10);
		// Ten stages, but only index 9 is given a gravity; the other nine stay 0.
		lm._stageBasedGravity = new float[10];
		lm._stageBasedGravity[9] = -12f;
		lm._gameStage = new Stage[10];
		// Stage 9 gets four level slots, and only slot 3 is filled below.
		lm._gameStage[9] = new Stage { _gameLevels = new _levels1[4] };
		var level = StackKit.O("Level");
		foreach (Vector3 p in at) StackKit.Solid(StackKit.O("Apple", p.x, p.y, p.z, "Apple", level.transform), 0.5f, 0.5f, 0.5f);
		lm._gameStage[9]._gameLevels[3] = new _levels1 { _levelPrefab = Host.Prefab(level), _prefabCreationPoint = lm.transform, _applesToShoot = apples, _arrowlimit = limit, _conjugativeShot = consecutive };
		// Character, bow and string; the held arrow points along +z (it flies along -up).
		gen._characterMoment = StackKit.O("CharacterMoment", 0, 1.5f).transform;
		foreach (var n in new[] { "LookAtObject", "bow main", "Bip001 Spine1", "LeftArmParent" }) StackKit.O(n, 0, 1.5f);
		StackKit.Solid(StackKit.O("InputArea", 0, 2, 30), 40, 40, 1, false);
		gen._point = StackKit.O("Arrowclone11", 0, 1.5f).transform;
		// Turning -90 degrees about x maps local up (0, 1, 0) to (0, 0, -1), so -up, the flight
		// direction, points along +z toward the apples.
		gen._point.rotation = Quaternion.Euler(-90, 0, 0);
		var str = StackKit.O("string controller", 0, 1.5f, -0.470054f);
		str.transform.rotation = Quaternion.Euler(-90, 0, 0);
		// The string and its rest point start at the same spot.
		str.AddComponent<StringAnimation>()._endPostion = StackKit.O("StringRest", 0, 1.5f, -0.470054f).transform;
		var bar = StackKit.O("progressBar", 0, 5).AddComponent<PowerBar>();
		bar._intialPoint = StackKit.O("BarStart", 0, 5).transform;
		bar._endPostion = StackKit.O("BarEnd", 0.43f, 5).transform;
		bar._emptygameObject = StackKit.O("BarMarker", 0, 5).transform;
		bar._movingObject = StackKit.O("BarKnob", -1.75f, 5).transform;
		// A 20 x 1 x 100 box centred at (0, -0.5, 50) covers z 0 to 100 with its top at y 0, so a
		// short draw lands on it before the apple 6 m out.
		StackKit.Solid(StackKit.O("Ground", 0, -0.5f, 50, "ENIV"), 20, 1, 100, false);
		StackKit.Solid(StackKit.O("Player", 5, 1, 3, "Player"), 0.6f, 2, 0.6f);
		// The long side is y, matching an arrow that flies along -up.
		var arrow = StackKit.Solid(StackKit.O("Arrow"), 0.05f, 0.6f, 0.05f);
		arrow.AddComponent<Renderer>();
		arrow.AddComponent<ArrowState>();
		arrow.AddComponent<ArrowControll>();
		arrow.AddComponent<ArrowDirection>().enabled = false;
		arrow.AddComponent<ArrowMoment>();
		arrow.AddComponent<CollisionManager>()._arrowclone = Host.Prefab(StackKit.O("ArrowClone"));
		// ArrowGeneration clones this template for each held arrow.
		gen.arrow = Host.Prefab(arrow);
	}

	// One apple 6 m ahead of the bow, to hit once in a level of 3 arrows: a weak draw drops short into the ground, a strong one hits.
	public static void Play()
	{
		Host.Reset();
		Host.Quiet = true;
		// One apple level with 3 arrows and no consecutive-shot rule; the apple sits just below
		// the bow height of 1.5.
		Host.Build(() => Scene(1, 3, false, new Vector3(0, 1.45f, 6)));
		Host.Step();
		Transform cam = Camera.main.transform;
		Rigidbody apple = StackKit.T("Apple").rigidbody;
		Vector3 from = cam.position;
		Host.Run(0.5f);
		Console.WriteLine($"level {GameStatus.instances._cuurentStage}, gravity {Physics.gravity.y}, camera slid from x {from.x:0.0} to {cam.position.x:0.0}");
		Report("start");
		var bar = UnityEngine.Object.FindObjectOfType<PowerBar>();
		// The same press point with a 5 px and then a 15 px drag, giving a weak draw and a strong
		// one.
		foreach (float px in new[] { 5f, 15f })
		{
			Transform arrow = StackKit.T("Arrow(Clone)");
			Host.MouseDown(100, 100); Host.Step();
			Host.MouseMove(100 + px, 100); Host.Step(); Host.Step();
			// The bar is read while the button is still held, before the release resets it.
			float filled = bar._distances;
			Host.MouseUp(100 + px, 100); Host.Step();
			Console.WriteLine($"drag {px} px: power bar {filled:0.000}, launch speed {arrow.rigidbody.velocity.magnitude:0.0}");
			Vector3 last = arrow.position;
			// The clone can be destroyed on impact, so its position is only kept while the
			// reference is not null, leaving the last place it was seen.
			for (int f = 0; f < 90; f++, Host.Step()) if (arrow != null) last = arrow.position;
			// A kinematic apple is reported as untouched; a hit turns it into a free body.
			Report($"apple {(apple.isKinematic ? "still there" : "hit")}, clone left at z {last.z:0.0}");
		}
	}

	static void Report(string what)
	{
		GameStatus s = GameStatus.instances;
		Console.WriteLine($"[{Time.time,5:0.00}s] {what,-22} arrows {s._totalGenerateArrow} of {s._arrowLimit}  apples left {s._noOffApple}  status {s._currentGameStatus}  level {s._levelCheckStatus}  next arrow {(StackKit.T("Arrow(Clone)") != null ? "held" : "-")}");
	}
}
