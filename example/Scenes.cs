// The host's scenes, built in code (Unity would load them from scene files): 0 menu, 1 classic, 2 standard.
// Art is blank; names, paths, tags and layers are the ones the scripts look up.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	public const int AimLayer = 8;			// the backdrop the finger ray of ArrowDragAndTarget aims at
	public const float WallZ = 60f;			// front of that backdrop (also scenery, tagged ENIV)
	public const float MaxSpeed = 40f, MinSpeed = 20f;	// arrow speeds at full and no pull
	public static readonly Vector3 Pivot = new Vector3(0f, 1.5f, 0f);		// bow pivot, where arrows are held
	public static readonly Vector3 LevelPoint = new Vector3(0f, 0f, 15f);	// character's feet, level origin
	static Transform mRoot;					// screen being built

	public static void Register()
	{
		Host.RegisterScene(0, Menu);
		Host.RegisterScene(1, Classic);
		Host.RegisterScene(2, Standard);
	}

	// ---- small builders ----
	public static GameObject Obj(string name, Transform parent = null, Vector3 pos = default(Vector3), string tag = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = pos;
		if (tag != null) go.tag = tag;
		return go;
	}

	public static Texture2D Blank() { return new Texture2D(1, 1); }

	// A screen image at viewport (x, y), w x h pixels centred there.
	public static GUITexture Tex(string name, Transform parent, float x, float y, float w = 160f, float h = 48f)
	{
		var go = Obj(name, parent, new Vector3(x, y, 0f));
		go.transform.localScale = Vector3.zero;
		var t = go.AddComponent<GUITexture>();
		t.texture = Blank();
		t.pixelInset = new Rect(-w / 2f, -h / 2f, w, h);
		return t;
	}

	public static GUIText Txt(string name, Transform parent, float x = 0.5f, float y = 0.5f)
	{
		return Obj(name, parent, new Vector3(x, y, 0f)).AddComponent<GUIText>();
	}

	static T Body<T>(GameObject go, bool kinematic = true) where T : Collider
	{
		var r = go.AddComponent<Rigidbody>();
		r.isKinematic = kinematic;
		return go.AddComponent<T>();
	}

	static BoxCollider Box(string name, Transform parent, Vector3 pos, Vector3 size, string tag)
	{
		var b = Obj(name, parent, pos, tag).AddComponent<BoxCollider>();
		b.size = size;
		return b;
	}

	static Camera Cam(string name, Transform parent, Vector3 pos, string tag = "MainCamera")
	{
		var c = Obj(name, parent, pos, tag).AddComponent<Camera>();
		c.fieldOfView = 60f;
		return c;
	}

	// A throw-away effect template that removes itself.
	static GameObject Fx(string name, float life = 1f)
	{
		var go = Obj(name);
		go.AddComponent<Destroy>()._destroyTime = life;
		return Host.Prefab(go);
	}

	// ---- screens ----
	// A screen template: root with the screen script, one tappable item per name (stacked down the middle).
	static T Page<T>(string name, params string[] items) where T : GUIItemsManager
	{
		mRoot = Obj(name).transform;
		for (int i = 0; i < items.Length; i++) Item(items[i], 0.5f, 0.8f - 0.12f * i);
		return mRoot.gameObject.AddComponent<T>();
	}

	static GameObject Item(string name, float x, float y)
	{
		var t = Tex(name, mRoot, x, y);
		var b = t.gameObject.AddComponent<GUIItemButton>();
		b._texNormalState = b._texSelectedState = b._texHoverState = b._texDisabledState = (Texture2D)t.texture;
		return t.gameObject;
	}

	static GameObject It(string name) { return mRoot.Find(name).gameObject; }

	// Links GameObject fields to items ("_GoMenuButton=Menu ..."); other empty GUIText, GUITexture and
	// GameObject fields get a child of the field's name, empty Texture fields a blank; makes the template.
	static GameObject Done(GUIItemsManager s, string links = "")
	{
		foreach (string l in links.Split(' ', StringSplitOptions.RemoveEmptyEntries))
		{
			string[] p = l.Split('=');
			s.GetType().GetField(p[0]).SetValue(s, It(p[1]));
		}
		foreach (FieldInfo f in s.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			if (f.GetValue(s) != null) continue;
			if (f.FieldType == typeof(GUIText)) f.SetValue(s, Txt(f.Name, mRoot));
			else if (f.FieldType == typeof(GUITexture)) f.SetValue(s, Tex(f.Name, mRoot, 0.5f, 0.5f, 960f, 640f));
			else if (f.FieldType == typeof(GameObject)) f.SetValue(s, Tex(f.Name, mRoot, 0.5f, 0.9f).gameObject);
			else if (f.FieldType == typeof(Texture) || f.FieldType == typeof(Texture2D)) f.SetValue(s, Blank());
		}
		return Host.Prefab(mRoot.gameObject);
	}

	static GameObject LoadingScreen() { return Done(Page<LoadingScreens>("LoadingScreen")); }

	static GameObject[] GameScreens(int scene)
	{
		var list = new List<GameObject> { LoadingScreen() };
		var start = Page<ClassicModeLoading>("ClassicModeLoading", "StartGameButton");
		list.Add(Done(start, "_playButton=StartGameButton"));
		var pb = Page<PauseButton>("PauseButton");
		Item("Pause", 0.93f, 0.92f);
		list.Add(Done(pb));
		var pause = Page<PauseScreen>("Pause Screen", "Resume", "Restart", "Menu", "ResetGame");
		pause.isSideViewGame = scene == 1;
		pause._resetBackScreenName = "Pause Screen";
		list.Add(Done(pause, "_GoResumeButton=Resume _GoRestartButton=Restart _GoMenuButton=Menu"));
		// each end screen that pays coins has a clone that pays none, to go back to from the shop and the reset's No
		foreach (string n in new[] { "LevelCompleteScreen", "LevelCompleteScreen_Clone" })
		{
			var done = Page<LevelCompletionScreen>(n, "NextLevel", "Restart", "Menu", "ShareButton", "ResetGame", "Coins_+");
			done._resetBackScreenName = "LevelCompleteScreen_Clone";
			done._isCloneScreen = n.EndsWith("_Clone");
			list.Add(Done(done, "_GoNextLevelButton=NextLevel _GoRetryButton=Restart _GoMenuButton=Menu _GoShareScoreButton=ShareButton"));
		}
		foreach (string n in new[] { "LevelFailedScreen", "LevelFailedScreenCharachterHitUI2" })
		{
			var fail = Page<LevelFailedScreen>(n, "ResetLevel", "AddResetLevel", "Restart", "Menu", "ShareButton", "ResetGame");
			fail._resetBackScreenName = n;
			list.Add(Done(fail, "_GoRetryButton=Restart _GoMenuButton=Menu _GoShareScoreButton=ShareButton"));
		}
		foreach (string n in new[] { "StageFinishScreen", "StageFinishScreen_Clone", "LastStage_LastLevel_FinishScreen", "LastStage_LastLevel_FinishScreen_Clone" })
		{
			var stage = n.StartsWith("StageFinishScreen") ? Page<StageFinishScreen>(n, "NextStage", "Restart", "Menu", "ShareScoreButton", "ResetGame")
				: Page<StageFinishScreen>(n, "Restart", "Menu", "ShareScoreButton", "ResetGame");
			stage._resetBackScreenName = n.Replace("_Clone", "") + "_Clone";
			stage._isCloneScreen = n.EndsWith("_Clone");
			list.Add(Done(stage));
		}
		list.Add(Done(Page<TransparentScreen>("TransparentScreen")));
		list.Add(Done(Page<ResetGameScreen>("ResetConfirmationScreen", "Yes", "No")));
		var shop = Page<ShopScreen>("ShopScreen", "Button_Back", "Button_500Coins", "Button_1200Coins", "Button_3000Coins");
		shop._onBackLevelCompleteScreen = "LevelCompleteScreen_Clone";
		shop._onBackStageCompleteScreen = "StageFinishScreen_Clone";
		shop._onBackLevelFailedScreen = "LevelFailedScreen";
		shop._onBackLevelFailedCharachterHitScreen = "LevelFailedScreenCharachterHitUI2";
		list.Add(Done(shop));
		return list.ToArray();
	}

	// ---- scene 0: main menu ----
	public static void Menu()
	{
		Cam("SecondryCamera", null, new Vector3(0f, 1f, -10f), "Untagged");
		Tex("Image_Loading", null, 0.5f, 0.5f, 960f, 640f).enabled = false;
		var sm = Obj("MainMenu").AddComponent<ScreenManager>();
		var m = Page<MainMenuScreen>("MainMenuScreen", "ClassicMode", "StandardMode");
		Item("Sound", 0.1f, 0.1f);
		Item("RemoveAds", 0.9f, 0.1f);
		m._soundGUITexture = It("Sound").guiTexture;
		m._soundButton = It("Sound").GetComponent<GUIItemButton>();
		sm._screens = new[] { Done(m, "_RemoveAds=RemoveAds"), LoadingScreen() };
		sm._firstScreen = "MainMenuScreen";
	}

	// ---- scenes 1 and 2: the game ----
	public static void Classic() { Game(1); }
	public static void Standard() { Game(2); }

	static void Game(int scene)
	{
		bool side = scene == 1;
		Tex("Image_Loading", null, 0.5f, 0.5f, 960f, 640f).enabled = false;

		// cameras: scene 1 a fixed one behind the archer (moved on by stage); scene 2 the follow camera rig
		Transform cam;
		if (side) cam = Cam("Main Camera", null, new Vector3(0f, 2.5f, -5f)).transform;
		else
		{
			cam = Obj("MainCameraParent", Obj("MainBody").transform, new Vector3(0f, 2f, -3f)).transform;
			var rb = cam.gameObject.AddComponent<Rigidbody>();
			rb.isKinematic = true;
			rb.useGravity = false;
			Cam("Main Camera", cam, Vector3.zero);
			var follow = cam.gameObject.AddComponent<CameraMovementManager>();
			follow._startDelay = 0.1f;
			follow._velocityDirection = Obj("VelocityDirection", cam, Vector3.forward).transform;
			follow._endPointToFollow = Obj("EndPoint", null, LevelPoint + new Vector3(0f, 2f, 1f)).transform;
		}

		// the world: ground and backdrop are scenery; clouds scroll on the terrain
		var terrain = Box("terrain Mesh 1", null, new Vector3(0f, -0.5f, 40f), new Vector3(200f, 1f, 200f), "ENIV");
		var clouds = Obj("Clouds", terrain.transform).AddComponent<OffSetManager>();
		clouds._mMyMaterial = new Material();
		clouds._fSpeedX = 0.001f;
		Box("Hill", null, new Vector3(0f, 10f, WallZ + 0.5f), new Vector3(200f, 40f, 1f), "ENIV").gameObject.layer = AimLayer;

		// the character, facing the archer, with its apples set by the level
		var ch = Obj("Charachter", null, LevelPoint).transform;
		ch.rotation = Quaternion.Euler(0f, 180f, 0f);
		var parts = new[] { Body<BoxCollider>(Obj("Bip002 Spine", ch, new Vector3(0f, 0.9f, 0f), "Player")).GetComponent<Rigidbody>(),
			Body<SphereCollider>(Obj("Bip002 Head", ch, new Vector3(0f, 1.65f, 0f), "Player")).GetComponent<Rigidbody>() };
		parts[0].GetComponent<BoxCollider>().size = new Vector3(0.6f, 1.5f, 0.4f);
		parts[1].GetComponent<SphereCollider>().radius = 0.15f;

		// GameManager (GameManager before ScreenManager: screens read GameManager.instance in their Start)
		var gm = Obj("GameManager");
		var game = gm.AddComponent<GameManager>();
		var screens = game._screenManager = gm.AddComponent<ScreenManager>();
		screens._screens = GameScreens(scene);
		screens._firstScreen = "ClassicModeLoading";
		var score = gm.AddComponent<ScoreManager>();
		score.isSideViewGame = side;
		score._scoreText = Txt("Score_Value", gm.transform, 0.1f, 0.95f);
		var banner = Obj("AchievementBanner");
		banner.AddComponent<GUITexture>();
		banner.AddComponent<TempAcheivementBanner>();
		Host.Prefab(banner);
		var ach = gm.AddComponent<AcheivmentManager>();
		ach._AchievementUI = new GameObject[20];
		Array.Fill(ach._AchievementUI, banner);
		Transform stats = side ? Obj("StatsManager", gm.transform).transform : gm.transform;
		Txt("ArrowsLeft_Value", stats, 0.9f, 0.95f);
		Tex("ContinuousShots_BG", stats, 0.8f, 0.85f);
		Txt("ContinuousShots_Value", stats, 0.8f, 0.85f);

		var fx = Obj("SpecialEffectsManager", gm.transform).AddComponent<SpecialEffectsManager>();
		fx._charachterBodyParts = parts;
		fx._bloodParticles = Fx("BloodParticles");
		var pieces = Obj("AppleHitParticles");
		pieces.AddComponent<AppleParticlesManager>()._applePieces = new Rigidbody[0];
		fx._appleHitParticles = Host.Prefab(pieces);
		fx._encouragePopups = new[] { Fx("Excellent"), Fx("Great") };
		fx._mainCamera = cam;
		fx._RagDollMaterial = new Material();
		fx._CelebrationPosition = new[] { Obj("Confetti1", gm.transform, new Vector3(-3f, 3f, 10f)).transform, Obj("Confetti2", gm.transform, new Vector3(3f, 3f, 10f)).transform };
		fx._CelebrationParticles = Fx("Confetti");

		var loader = Obj("LevelManager", gm.transform).AddComponent<ChallengesLoader>();
		loader.isSideView = side;
		loader._mainCamera = cam;
		loader._aiCharachter = ch;
		loader._screenManager = screens;
		loader._stageText = Txt("Stage_Value", gm.transform, 0.1f, 0.9f);
		loader._levelText = Txt("Level_Value", gm.transform, 0.1f, 0.85f);
		loader._levelCreationPoint = Obj("LevelCreationPoint", ch).transform;	// moves with the character over the stages
		loader._camDistances = new[] { 0f, 5f, 10f, 15f, 20f };
		loader._charachterDistances = new[] { 0f, 2.5f, 5f, 7.5f, 10f };
		var display = Obj("ChallengeDisplay", null, new Vector3(0.5f, 0.6f, 0f));
		var cd = display.AddComponent<ChallengeDisplay>();
		cd._guiTexture = display.AddComponent<GUITexture>();
		cd._text = display.AddComponent<GUIText>();
		Host.Prefab(display);
		// stage one: one apple, then two (its last level); later stages one level each
		var up = new Vector3(0f, 2.1f, 0f);
		loader._stageOne = new[] { Level("Level1_1", display, false, false, up), Level("Level1_2", display, true, false, up, new Vector3(0f, 2.6f, 5f)) };
		loader._stageTwo = new[] { Level("Level2_1", display, true, false, up) };
		loader._stageThree = new[] { Level("Level3_1", display, true, false, up) };
		loader._stageFour = new[] { Level("Level4_1", display, true, false, up) };
		loader._stageFive = new[] { Level("Level5_1", display, true, true, up) };

		// power bar: banner, filled part and the bar that grows with the pull
		var bar = Obj("PowerBar", Obj("ControlsManager").transform).transform;
		var banner2 = Tex("Banner", bar, 0.1f, 0.1f, 80f, 16f);
		var filled = Tex("progressBar1", bar, 0.1f, 0.1f, 74f, 12f);
		Tex("progressBar2", bar, 0.1f, 0.1f, 74f, 12f).gameObject.AddComponent<progressBar>();

		// the archer's bow rig, the arrow maker and the event hub
		ArrowDragAndTarget rig = side ? Rig<ArrowDragAndTarget>() : Rig<SubArrowDragAndTargetManager>();
		rig.mForceBarFilled = filled;
		rig.mForceBarBanner = banner2;
		var gen = Obj("ArrowGenerationManager").AddComponent<ArrowGenerationManager>();
		gen._arrowGenerationPoint = gen._onCreationArrowParentPoint = rig._lookAtPivotPoint;
		gen._arrowDragAndTargetManager = rig;
		gen._arrow = Arrow();
		var events = Obj("EventManager").AddComponent<EventManager>();
		events._arrowGenerationManager = gen;
		events._challengeLoader = loader;

		if (!side)
		{
			var pad = Obj("JoystickControls", bar.parent).AddComponent<JoystickControlsManager>();
			pad._arrowDragAndTargetManager = (SubArrowDragAndTargetManager)rig;
			pad._speedThumb = Tex("SpeedThumb", pad.transform, 0.9f, 0.1875f, 40f, 40f);	// rests at the bottom of its range
			pad._minPixelInset_Y = 60f;
			pad._maxPixelInset_Y = 200f;
		}
	}

	// A level template: ChallengeManager on a root whose only children are its apples.
	static GameObject Level(string name, GameObject display, bool last, bool lastStage, params Vector3[] apples)
	{
		var go = Obj(name);
		var c = go.AddComponent<ChallengeManager>();
		c._weoponLimit = 5;
		c._targetTagsToCheck = new[] { "Apple" };
		c._charachetrTagsToCheck = new[] { "Player" };
		c._enviromentTagsToCheck = new[] { "ENIV" };
		c._challengeDisplay = display;
		c._challengeText = "Hit " + apples.Length + " Apples. You Have 5 Arrows";
		c._isLastLevel = last;
		c._isLastStageLevel = lastStage;
		c._apples = new GameObject[apples.Length];
		for (int i = 0; i < apples.Length; i++)
		{
			var a = Obj("Apple", go.transform, apples[i], "Apple");
			Body<SphereCollider>(a).radius = 0.2f;
			a.AddComponent<ApplleCollisionManager>();
			c._apples[i] = a;
		}
		return Host.Prefab(go);
	}

	// The arrow template: flies along -up; its ray reaches the tip 1 unit ahead; collider sits behind the tail.
	static GameObject Arrow()
	{
		var go = Obj("Arrow");
		go.transform.rotation = Quaternion.Euler(-90f, 0f, 0f);
		var h = go.AddComponent<ArrowHandler>();
		h._raycastPoint = Obj("Tip", go.transform, new Vector3(0f, -1f, 0f)).transform;
		h._targetTagsToCheck = new[] { "Apple" };
		h._charachetrTagsToCheck = new[] { "Player" };
		h._enviromentTagsToCheck = new[] { "ENIV" };
		h._maximumSpeed = MaxSpeed;
		h._minimumSpeed = MinSpeed;
		var box = Body<BoxCollider>(go);
		box.center = new Vector3(0f, 0.5f, 0f);
		box.size = new Vector3(0.05f, 0.5f, 0.05f);
		go.AddComponent<Renderer>().sharedMaterial = new Material();
		h._arrowTrail = go.AddComponent<TrailRenderer>();
		h._arrowTrail.enabled = false;
		go.AddComponent<arrowRay>();
		return Host.Prefab(go);
	}

	// The bow rig at the pivot: every Transform ArrowDragAndTarget moves, and the input reader.
	static T Rig<T>() where T : ArrowDragAndTarget
	{
		var root = Obj("Archer").transform;
		var a = root.gameObject.AddComponent<T>();
		Func<string, float, float, float, Transform> P = (n, x, y, z) => Obj(n, root, new Vector3(x, y, z)).transform;
		a._lookAtPivotPoint = P("BowPivot", Pivot.x, Pivot.y, Pivot.z);
		a._spinePoint = P("Spine", 0f, 1.2f, 0f);
		a._playerHead = P("Head", 0f, 1.7f, 0f);
		a._stringInitialPoint = a._stringResetPoint = P("StringStart", 0f, 1.5f, -0.2f);
		a._stringMaxPullPoint = P("StringMaxPull", 0f, 1.5f, -1.2f);
		a._stringPoint = P("String", 0f, 1.5f, -0.2f);
		a._ikTargetParent = P("HandHolder", 0f, 1.5f, -0.2f);
		a._ikTarget = P("IKTarget", 0f, 1.5f, -0.2f);
		a._ikTargetResetPoint = P("IKTargetReset", 0f, 1.5f, -0.2f);
		a._ikUpperArm = P("UpperArm", 0.2f, 1.5f, 0f);
		a._ikForeArm = P("ForeArm", 0.2f, 1.5f, 0.3f);
		a._ikHand = P("Hand", 0.2f, 1.5f, 0.6f);
		a._resetLookAtInitPointPosition = P("LookAtInit", 0f, Pivot.y, 10f);
		a._resetLookAtPoint = P("LookAt", 0f, Pivot.y, 10f);
		a._fingerRaycastHitLayer = 1 << AimLayer;
		a._pullBackSenstivity = 2f;		// 1 unit of string in half a second of dragging right
		a._inputHandler = root.gameObject.AddComponent<InputCont>();
		return a;
	}

	// ---- helpers for players and tests ----
	// The screen shown now (null if none).
	public static GUIItemsManager Shown() { return (GUIItemsManager)UnityEngine.Object.FindObjectOfType(typeof(GUIItemsManager)); }

	// Its name without "(Clone)" (null if none).
	public static string ShownName() { var s = Shown(); return s == null ? null : s.name.Replace("(Clone)", ""); }

	public static Vector2 Centre(GUITexture t)
	{
		Rect r = t.GetScreenRect();
		return new Vector2(r.x + r.width / 2f, r.y + r.height / 2f);
	}

	// Press and release at p, one frame each.
	public static void Click(Vector2 p)
	{
		Host.MouseDown(p.x, p.y);
		Host.Step();
		Host.MouseUp(p.x, p.y);
		Host.Step();
	}

	// Click the shown item of that name at its centre.
	public static void Tap(string item)
	{
		GameObject go = GameObject.Find(item) ?? throw new ArgumentException("no item " + item + " shown");
		Click(Centre(go.guiTexture));
	}

	// Where to press (scene 1 camera) so the aim makes an arrow of that speed meet the target under Physics.gravity.
	public static Vector2 AimPoint(Vector3 target, float speed)
	{
		float dz = target.z - Pivot.z, dy = target.y - Pivot.y, k = -Physics.gravity.y * dz * dz / (2f * speed * speed);
		float tan = (dz - Mathf.Sqrt(dz * dz - 4f * k * (k + dy))) / (2f * k);
		return ScreenPoint(new Vector3(0f, Pivot.y + (WallZ - Pivot.z) * tan, WallZ));
	}

	// Where a world point shows on screen through the main (perspective) camera.
	public static Vector2 ScreenPoint(Vector3 world)
	{
		Camera c = Camera.main;
		Vector3 d = c.transform.InverseTransformDirection(world - c.transform.position);
		float f = Screen.height / 2f / Mathf.Tan(c.fieldOfView * Mathf.Deg2Rad / 2f);
		return new Vector2(Screen.width / 2f + d.x / d.z * f, Screen.height / 2f + d.y / d.z * f);
	}

	// Press at p, drag right 4 px a frame for pullFrames frames (aiming and drawing), then release.
	public static void Shoot(Vector2 p, int pullFrames)
	{
		Host.MouseDown(p.x, p.y);
		Host.Step();
		for (int i = 1; i <= pullFrames; i++)
		{
			Host.MouseMove(p.x + 4f * i, p.y);
			Host.Step();
		}
		Host.MouseUp(p.x + 4f * pullFrames, p.y);
		Host.Step();
	}
}
