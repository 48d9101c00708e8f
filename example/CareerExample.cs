// The career stack (StartSequenceCall): its scene, built the host's way, and a short play with the mouse, fired by FPSControls.
using System;
using UnityEngine;

public static class CareerExample
{
	// LevelCreationCllasic's level 1, holding an apple at each of at; the follow camera looks at the held arrow from behind and above.
	public static void Scene(int apples = 1, int limit = 3, params Vector3[] at)
	{
		var gc = StackKit.O("GameController");
		gc.AddComponent<StartSequenceCall>();
		gc.AddComponent<MyEVENTCllasic>();
		var lc = gc.AddComponent<LevelCreationCllasic>();
		gc.AddComponent<ArrowGenerationClassic>();
		gc.AddComponent<GameStatusCarrer>();
		gc.AddComponent<InputCont>();
		gc.AddComponent<CheckPlatform>()._gameController = gc.transform;
		gc.AddComponent<RagDollAnimation>();
		var dc = gc.AddComponent<Destroycall>();
		var dap = gc.AddComponent<DestroyArrowparrent>();
		var cam = StackKit.Cam(0, 4, -3);
		cam.AddComponent<Rigidbody>().isKinematic = true;
		dc.cam = cam.transform;
		dap._destroycall = dc;
		var look = dap._smoothLookAt = cam.AddComponent<SmoothLookAtCS>();
		var level = StackKit.O("Level");
		foreach (Vector3 p in at) StackKit.Solid(StackKit.O("Apple", p.x, p.y, p.z, "Apple", level.transform), 0.6f, 0.6f, 0.6f);
		lc._gameLevels = new _levelsCall[2];
		lc._gameLevels[1] = new _levelsCall { _levelPrefab = Host.Prefab(level), _prefabCreationPoint = gc.transform, _applesToShoot = apples, _arrowlimit = limit };
		StackKit.Solid(StackKit.O("Floor", 0, -0.5f, 0, "Boundry"), 100, 1, 100, false);
		StackKit.Solid(StackKit.O("Player", 5, 3, 3, "Player"), 0.6f, 2, 0.6f);
		// The arrow parent: a body with the hit scripts and its control, its mesh and trail below; pointer rays pass it (Ignore Raycast).
		var ap = StackKit.Solid(StackKit.O("ArrowParrent", 0, 3), 0.1f, 0.1f, 0.6f);
		ap.layer = 2;
		var mesh = StackKit.O("arrow", parent: ap.transform);
		mesh.AddComponent<Renderer>();
		ap.AddComponent<ArrowStateCla>();
		var cm = ap.AddComponent<CollisionManagerCla>();
		cm._arrow = mesh;
		cm._arrowclone = Host.Prefab(StackKit.O("ArrowClone"));
		var fps = ap.AddComponent<FPSControls>();
		fps.arrow = ap;
		fps.trail = mesh.AddComponent<TrailRenderer>();
		fps.trail.enabled = false;
		fps.cam = cam.transform;
		fps.smoothLookAt = look;
		dap._arrowParrent = Host.Prefab(ap);
	}

	// Press drag pixels left of where target shows on screen, drag to it and release there.
	public static void Shoot(Vector3 target, float drag)
	{
		Vector2 p = Scenes.ScreenPoint(target);
		Host.MouseDown(p.x - drag, p.y); Host.Step();
		Host.MouseMove(p.x - drag / 2f, p.y); Host.Step();
		Host.MouseUp(p.x, p.y); Host.Step();
	}

	static readonly Vector3[] mApples = { new Vector3(-1.5f, 2.6f, 6), new Vector3(1.5f, 2.6f, 6) };

	// Two apples side by side 6 m ahead, four arrows: a short drag onto the ground, then a long one at each apple.
	public static void Play()
	{
		Host.Reset();
		Host.Quiet = true;
		Host.Build(() => Scene(2, 4, mApples));
		Host.Step();
		Report("level started");
		Host.Run(0.6f);
		Shot("the ground 4 m ahead", new Vector3(0, 0, 4), 80);
		Shot("the right apple", mApples[1], 220);
		Shot("the left apple", mApples[0], 180);
	}

	static void Shot(string what, Vector3 at, float drag)
	{
		Transform arrow = StackKit.T("ArrowParrent(Clone)");
		Shoot(at, drag);
		Vector3 v = arrow.rigidbody.velocity;
		Console.WriteLine($"  dragged {drag} px, released on {what}: arrow flies at {v.magnitude:0.0} toward ({v.x / v.magnitude:0.00}, {v.y / v.magnitude:0.00}, {v.z / v.magnitude:0.00})");
		for (bool down = false; Time.time < 60f; )
		{
			Host.Step();
			if (!down && (arrow == null || arrow.rigidbody.isKinematic))
			{
				down = true;
				Report(arrow == null ? "arrow met the floor" : $"arrow landed at y {arrow.position.y:0.00}");
			}
			Transform next = StackKit.T("ArrowParrent(Clone)");
			if (GameStatusCarrer.instances._currentGameStatus == GameStatusCarrer.eGameStates.ISGAMEOVER) { Report("game over"); return; }
			if (next != null && next != arrow) { Report("next arrow held"); break; }
		}
		Host.Run(0.55f);
		Report("camera back");
	}

	static void Report(string what)
	{
		GameStatusCarrer s = GameStatusCarrer.instances;
		string hit = "";
		Transform level = StackKit.T("Level(Clone)");
		for (int i = 0; i < level.childCount; i++)
			if (!level.GetChild(i).rigidbody.isKinematic) hit += i == 0 ? " left" : " right";
		Vector3 cam = Camera.main.transform.position;
		Console.WriteLine($"[{Time.time,5:0.00}s] {what,-22} arrows used {s._totalGenerateArrow} of {s._arrowLimit}  apples left {s._noOffApple} (hit:{(hit == "" ? " none" : hit)})  status {s._currentGameStatus}  level {s._levelCheckStatus}  camera ({cam.x:0.0}, {cam.y:0.0}, {cam.z:0.0})");
	}
}
