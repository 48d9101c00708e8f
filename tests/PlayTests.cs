// Drawing and shooting (J3), level rules, score and achievements (J4), standard mode's thumb and follow camera (J11),
// played with the mouse in the example's scenes.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
	/// <summary>
	/// The bow rig of the current level, looked up after Start is tapped; Held and Pull read
	/// through it, so they are valid only after Play.
	/// </summary>
	ArrowDragAndTarget mRig;

	// Opens the scene at that stage and level and taps Start.
	void Play(int scene, int stage = 0, int level = 0)
	{
		Scenes.Register();
		PlayerPrefs.SetInt(scene == 1 ? "SideViewStage" : "FPSViewStage", stage);
		// The level index is written into the loader's private static before the scene loads, so
		// the loader reads it on start; tests passing level 1 get a level with two apples.
		typeof(ChallengesLoader).GetField("mCurrentLevelIndex", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, level);
		Host.LoadScene(scene);
		// A second of frames lets the start screen settle; a tap before that is ignored.
		Host.Run(1f);
		Scenes.Tap("StartGameButton");
		Host.Run(0.5f);
		mRig = Object.FindObjectOfType<ArrowDragAndTarget>();
	}

	/// <summary>
	/// The arrow waiting on the bow is a child clone of the pivot; this is null between a release
	/// and the next arrow.
	/// </summary>
	Transform Held() { return mRig._lookAtPivotPoint.Find("Arrow(Clone)"); }
	/// <summary>
	/// How far the string point sits from its rest point: 0 at rest, 1 at full draw.
	/// </summary>
	float Pull() { return Vector3.Distance(mRig._stringPoint.position, mRig._stringInitialPoint.position); }
	static GameObject Apple(int i = 0) { return ChallengeManager.instance._apples[i]; }
	static int Score() { return Object.FindObjectOfType<ScoreManager>().GetGameScore(); }
	static GUIText Stat(string name) { return GameObject.Find("/GameManager/StatsManager/" + name).guiText; }
	static GUITexture Bar() { return GameObject.Find("/ControlsManager/PowerBar/progressBar2").guiTexture; }

	// Classic: press at the aim for target, drag right (35 frames: full pull, max speed) or not (min speed), release.
	Rigidbody Fire(Vector3 target, bool full = true)
	{
		var a = Held().rigidbody;
		// 35 drag frames give full pull; zero frames fire at minimum speed.
		Scenes.Shoot(Scenes.AimPoint(target, full ? Scenes.MaxSpeed : Scenes.MinSpeed), full ? 35 : 0);
		return a;
	}

	// Standard: a click aims; the thumb, pressed at its centre, is dragged up by dy pixels and let go.
	Rigidbody Thumb(Vector3 target, float speed, float dy)
	{
		var a = Held().rigidbody;
		Vector2 p = Scenes.AimPoint(target, speed);
		Scenes.Click(p);
		Assert.True(a.isKinematic);		// the aiming click fires nothing
		p = Scenes.Centre(Object.FindObjectOfType<JoystickControlsManager>()._speedThumb);
		Host.MouseDown(p.x, p.y); Host.Step();
		Host.MouseMove(p.x, p.y + dy); Host.Step();
		Host.MouseUp(p.x, p.y + dy); Host.Step();
		return a;
	}

	// ---- J3: draw and shoot ----
	[Fact]
	public void J3_DragRightDrawsFillsTheBarAndReleaseFiresAtFullSpeedIntoTheApple()
	{
		Play(1);
		var arrow = Held().rigidbody;
		float head = mRig._playerHead.localEulerAngles.z, empty = Bar().pixelInset.width;
		Vector2 p = Scenes.AimPoint(Apple().transform.position, Scenes.MaxSpeed);
		Host.MouseDown(p.x, p.y); Host.Step();
		// Each frame moves 4 px right. Pull grows by 1/3 per 40 px (80 px gives 2/3 below), so
		// full draw is 120 px and these 140 px are held at 1.
		for (int i = 1; i <= 35; i++) { Host.MouseMove(p.x + 4 * i, p.y); Host.Step(); }
		Assert.Equal(1f, Pull(), 3);
		Assert.Equal(-148f, empty);
		// The bar's width runs from -148 when empty to 0 when full, that is -148 × (1 - pull).
		Assert.Equal(0f, Bar().pixelInset.width, 3);
		Assert.NotEqual(head, mRig._playerHead.localEulerAngles.z);
		Host.MouseUp(p.x + 140, p.y); Host.Step();
		Assert.Equal(Scenes.MaxSpeed, arrow.velocity.magnitude, 0);
		Until(() => !Apple().activeSelf);
	}

	[Fact]
	public void DrawingChangesOnlyTheBarsWidthDrawAfterDraw()
	{
		Play(1);
		Fire(new Vector3(0f, 0f, 8f));
		Until(() => Held() != null);
		Assert.Equal(new Rect(-74f, -12f, -148f, 24f), Bar().pixelInset);		// as laid out at 2x
		Vector2 p = Scenes.AimPoint(Apple().transform.position, Scenes.MaxSpeed);
		Host.MouseDown(p.x, p.y); Host.Step();
		for (int i = 1; i <= 20; i++) { Host.MouseMove(p.x + 4 * i, p.y); Host.Step(); }
		Rect r = Bar().pixelInset;
		Assert.Equal((-74f, -12f, 24f), (r.x, r.y, r.height));
		// 20 frames are 80 px, pull 2/3, so the width is -148/3 while x, y and height stay as laid
		// out.
		Assert.Equal(-148f / 3f, r.width, 3);
	}

	[Fact]
	public void DrawingTakesNoInputOutsideRunning()
	{
		Play(1);
		// Outside RUNNING the drag is ignored: there is no pull, and the arrow stays kinematic and
		// unfired.
		GameManager.instance._gameCurrentStatus = GameManager.eGameStatus.PAUSED;
		var arrow = Fire(Apple().transform.position);
		Assert.Equal(0f, Pull());
		Assert.True(arrow.isKinematic);
	}

	[Fact]
	public void DraggingLeftEasesTheStringBack()
	{
		Play(1);
		Vector2 p = Scenes.AimPoint(Apple().transform.position, Scenes.MaxSpeed);
		Host.MouseDown(p.x, p.y); Host.Step();
		for (int i = 1; i <= 20; i++) { Host.MouseMove(p.x + 4 * i, p.y); Host.Step(); }
		Assert.Equal(2f / 3f, Pull(), 3);
		// Moving back to 40 px from the press lowers pull to 1/3, so the string follows the drag
		// both ways.
		for (int i = 1; i <= 10; i++) { Host.MouseMove(p.x + 80 - 4 * i, p.y); Host.Step(); }
		Assert.Equal(1f / 3f, Pull(), 3);
	}

	[Fact]
	public void NoPullFiresAtMinimumSpeedAndTheArrowFallsPointingAlongItsPath()
	{
		Play(1);
		var arrow = Fire(new Vector3(0f, 0f, 12f), false);
		Vector3 v0 = arrow.velocity;
		Assert.Equal(Scenes.MinSpeed, v0.magnitude, 0);
		Host.Run(0.3f);
		// Only gravity acts: vertical speed changes by gravity × 0.3 s, and the arrow's -up stays
		// within 2° of its velocity.
		Assert.Equal(v0.y + Physics.gravity.y * 0.3f, arrow.velocity.y, 0);
		Assert.True(Vector3.Angle(-arrow.transform.up, arrow.velocity) < 2f);
	}

	[Fact]
	public void ReleaseEasesBackIgnoresTapsAndSwitchesOffUntilTheNextArrow()
	{
		Play(1);
		var arrow = Fire(new Vector3(0f, 0f, 50f));		// over the apple, lands after the bow has eased back
		Host.Step();
		Host.MouseDown(100, 100); Host.Step(); Host.MouseUp(100, 100); Host.Step();
		Assert.Equal(Scenes.MaxSpeed, arrow.velocity.magnitude, 0);		// the tap doesn't fire the flying arrow again
		// Once the rig switches itself off, the string is back at rest and the look-at point at
		// its initial position; the next held arrow switches it on again.
		Until(() => !mRig.enabled);
		Assert.Equal(0f, Pull(), 3);
		Assert.True(mRig._resetLookAtPoint.position == mRig._resetLookAtInitPointPosition.position);
		Until(() => Held() != null);
		Assert.True(mRig.enabled);
	}

	// ---- J4: level rules, score, achievements ----
	[Fact]
	public void J4_AppleScores100HidesWithItsEffectAndTheLevelCompletesASecondLater()
	{
		Play(1);
		Fire(Apple().transform.position);
		// The level is finished as soon as the apple goes, but the screen stays on the pause
		// button until between 0.9 and 1.1 s later.
		Until(() => !Apple().activeSelf);
		Assert.Equal(100, Score());
		Assert.NotNull(GameObject.Find("AppleHitParticles(Clone)"));
		Assert.Equal(GameManager.eGameStatus.LEVEL_FINISHED, Status());
		Host.Run(0.9f);
		Assert.Equal("PauseButton", Scenes.ShownName());
		Host.Run(0.2f);
		Assert.Equal("LevelCompleteScreen", Scenes.ShownName());
	}

	[Fact]
	public void ChallengeTextFadesInHoldsAndFadesOut()
	{
		Play(1);
		var d = Object.FindObjectOfType<ChallengeDisplay>();
		// The text starts partly faded in, is opaque by 2 s and still at 3.5 s, and is destroyed
		// by 5 s; a destroyed component compares equal to null.
		Assert.Equal("Hit 1 Apples. You Have 5 Arrows", d._text.text);
		Assert.InRange(d._text.color.a, 0.1f, 0.4f);
		Host.Run(2f);
		Assert.Equal(1f, d._text.color.a);
		Host.Run(1.5f);
		Assert.Equal(1f, d._text.color.a);
		Host.Run(1.5f);
		Assert.True(d == null);
	}

	[Fact]
	public void AppleArrowFliesOnIntoSceneryForTheNextArrowAndTheLastAppleFinishesTheStage()
	{
		Play(1, 0, 1);
		// With multiplier 2 each apple gives 200, so 400 after both. The first arrow leaves 4 of 5
		// and ends kinematic in the scenery, and hitting the second and last apple shows the stage
		// finish screen.
		ChallengeManager.instance._scoreMultiPlier = 2;
		var first = Fire(Apple(0).transform.position);
		Until(() => Held() != null);
		Assert.False(Apple(0).activeSelf);
		Assert.Equal(200, Score());
		Assert.Equal("4", Stat("ArrowsLeft_Value").text);
		Assert.Equal(GameManager.eGameStatus.RUNNING, Status());
		Assert.True(first.isKinematic);
		Fire(Apple(1).transform.position);
		Until(() => !Apple(1).activeSelf);
		Assert.Equal(400, Score());
		Assert.Equal("StageFinishScreen", Scenes.ShownName());
	}

	[Fact]
	public void ALevelBeforeTheLastSavesTheScoreItEarned()
	{
		Play(1, 0, 1);
		// Not the last level: the level finishes and 200 is saved, 100 for each of the two apples.
		ChallengeManager.instance._isLastLevel = false;
		Fire(Apple(0).transform.position);
		Until(() => Held() != null);
		Fire(Apple(1).transform.position);
		Until(() => Status() == GameManager.eGameStatus.LEVEL_FINISHED);
		Assert.Equal(200, PlayerPrefs.GetInt("SideViewLevelScore"));
	}

	[Fact]
	public void LastLevelOfTheLastStageShowsTheGameEndScreen()
	{
		Play(1, 4);
		Fire(Apple().transform.position);
		Until(() => !Apple().activeSelf);
		Assert.Equal("LastStage_LastLevel_FinishScreen", Scenes.ShownName());
	}

	[Fact]
	public void CharacterHitFailsWithItsScreenDropsTheApplesAndCountsAHeadShot()
	{
		Play(1);
		// Four head shots are counted first, so the hit below is the fifth, the threshold seen in
		// the banner test.
		for (int i = 0; i < 4; i++) AcheivmentManager.instance.OnHeadShot();
		float y = Apple().transform.position.y;
		Fire(new Vector3(0f, 1.72f, 15f));
		Until(() => Status() == GameManager.eGameStatus.LEVEL_FAILED);
		Assert.Equal("LevelFailedScreenCharachterHitUI2", Scenes.ShownName());
		Assert.NotNull(GameObject.Find("AchievementBanner(Clone)"));		// the fifth head shot
		Host.Run(0.5f);
		// Half a second after the fail the apple has dropped by more than 0.5, yet it is still
		// active.
		Assert.True(Apple().transform.position.y < y - 0.5f);
		Assert.True(Apple().activeSelf);
	}

	[Fact]
	public void SceneryMissesCountDownTheArrowsAndTheLastOneFails()
	{
		Play(1);
		// Each minimum-speed miss lands at z 8 and takes one arrow. A new arrow is held only while
		// arrows are left, and the fifth miss fails the level.
		for (int left = 4; left >= 0; left--)
		{
			Fire(new Vector3(0f, 0f, 8f), false);
			Until(() => Stat("ArrowsLeft_Value").text == left.ToString());
			Host.Step();
			Assert.Equal(left > 0, Held() != null);
		}
		Assert.Equal(GameManager.eGameStatus.LEVEL_FAILED, Status());
		Assert.Equal("LevelFailedScreen", Scenes.ShownName());
	}

	[Fact]
	public void ConsecutiveLevelMissResetsTheStreakAndTooShortAStreakFails()
	{
		Play(1, 0, 1);
		ChallengeManager.instance._isConsecutiveBased = true;
		ChallengeManager.instance._requiredConsecutiveShots = 2;
		Fire(Apple(0).transform.position);
		Until(() => Held() != null);
		// The streak counts apple hits in a row. A miss resets it to 0, so the last apple, hit
		// with a streak of 1 of 2, fails the level.
		Assert.Equal("Continuous Shots:    1/2", Stat("ContinuousShots_Value").text);
		Fire(new Vector3(0f, 0f, 8f), false);
		Until(() => Held() != null);
		Assert.Equal("Continuous Shots:    0/2", Stat("ContinuousShots_Value").text);
		Fire(Apple(1).transform.position);
		Until(() => !Apple(1).activeSelf);
		Assert.Equal("LevelFailedScreen", Scenes.ShownName());
	}

	// Hits reported to EventManager.OnArrowHit: each counts one arrow and shows it; the last one on an apple with apples left fails.
	[Fact]
	public void ReportedHitsCountOneArrowEachAndTheLastOnAnAppleWithApplesLeftFails()
	{
		Play(1, 0, 1);
		ChallengeManager.instance._isConsecutiveBased = true;
		// Raycasts straight down give hit records on the ground and on the first apple; they are
		// reported with no arrow.
		Physics.Raycast(new Vector3(0f, 5f, 8f), -Vector3.up, out RaycastHit ground);
		Physics.Raycast(Apple(0).transform.position + Vector3.up, -Vector3.up, out RaycastHit apple);
		for (int left = 4; left > 0; left--)
		{
			EventManager.instance.OnArrowHit(ground, null);
			Assert.Equal(left.ToString(), Stat("ArrowsLeft_Value").text);
		}
		EventManager.instance.OnArrowHit(apple, null);
		Assert.Equal("0", Stat("ArrowsLeft_Value").text);
		Assert.Equal(GameManager.eGameStatus.LEVEL_FAILED, Status());
	}

	[Fact]
	public void AnArrowMadeWithNoLevelStillTakesPause()
	{
		Play(1);
		Object.Destroy(ChallengeManager.instance.gameObject);
		Object.Destroy(Held().gameObject);
		// Destroy takes effect at the end of the frame, so one frame passes before the new arrow
		// is made with no ChallengeManager present.
		Host.Step();
		EventManager.instance.OnArrowCreation();
		Host.Step();
		var arrow = Held().GetComponent<ArrowHandler>();
		Assert.Contains(EventManager.instance.OnGamePause.GetInvocationList(), d => d.Target == arrow);
	}

	[Fact]
	public void AchievementBannersShowAtTheirThresholdsAndGoAfterTheirTime()
	{
		Play(1);
		var a = AcheivmentManager.instance;
		Assert.Equal(new[] { 13, 20, 30, 40 }, Banners(40, a.OnApplesHit));
		Assert.Equal(new[] { 10, 20 }, Banners(20, a.OnHitCharachter));
		Assert.Equal(new[] { 5, 10 }, Banners(10, a.OnHeadShot));
		Host.Run(1.1f);
		Assert.Null(GameObject.Find("Seen"));
	}

	/// <summary>
	/// Calls the counter that many times and returns the 1-based call numbers after which a new
	/// banner appeared; each found banner is renamed Seen so later Finds see only newer ones.
	/// </summary>
	static int[] Banners(int calls, System.Action call)
	{
		var at = new List<int>();
		for (int i = 1; i <= calls; i++)
		{
			call();
			var b = GameObject.Find("AchievementBanner(Clone)");
			if (b != null) { at.Add(i); b.name = "Seen"; }
		}
		return at.ToArray();
	}

	// ---- J11: standard mode thumb and follow camera ----
	[Fact]
	public void J11_ThumbPullsZoomsAndFillsAndItsReleaseFiresTheFollowedArrowIntoTheApple()
	{
		Play(2);
		var pad = Object.FindObjectOfType<JoystickControlsManager>();
		Transform cam = GameObject.Find("/MainBody/MainCameraParent").transform;
		var follow = cam.GetComponent<CameraMovementManager>();
		Vector3 start = cam.position;
		Rect rest = pad._speedThumb.pixelInset;
		Vector2 p = Scenes.AimPoint(Apple().transform.position, Scenes.MaxSpeed);
		Scenes.Click(p);
		var arrow = Held().rigidbody;
		Assert.True(arrow.isKinematic);
		p = Scenes.Centre(pad._speedThumb);
		Host.MouseDown(p.x, p.y); Host.Step();
		// The thumb moves up 20 px per frame, 400 px in all. Its inset is held at 360, pull at 1,
		// and the field of view narrows to 45 from its rest 60.
		for (int i = 1; i <= 20; i++) { Host.MouseMove(p.x, p.y + 20 * i); Host.Step(); }
		Assert.Equal(360f, pad._speedThumb.pixelInset.y);		// held at the top of its range
		Assert.Equal(1f, Pull(), 3);
		Assert.Equal(45f, Camera.main.fieldOfView, 3);
		Assert.Equal(0f, Bar().pixelInset.width, 3);
		Host.MouseUp(p.x, p.y + 400); Host.Step();
		Assert.Equal(Scenes.MaxSpeed, arrow.velocity.magnitude, 0);
		Assert.Equal(rest, pad._speedThumb.pixelInset);
		Host.Run(0.05f);
		Assert.True(cam.position == start);		// the follow waits for its start delay
		Until(() => !Apple().activeSelf);
		// By the apple hit the camera has moved more than 3 units forward; it then moves sideways
		// around the end point until the follow switches off.
		Assert.True(cam.position.z > start.z + 3f);
		Vector3 hit = cam.position;
		Host.Run(0.5f);
		Assert.True(follow.enabled && cam.position.x > hit.x + 0.5f);		// circles the end point
		Until(() => !follow.enabled);
	}

	[Fact]
	public void FollowStopsOncePastTheEndPoint()
	{
		Play(2);
		var follow = Object.FindObjectOfType<CameraMovementManager>();
		var arrow = Thumb(new Vector3(0f, 8f, Scenes.WallZ), Scenes.MaxSpeed, 300f);
		// Aimed high at the wall's z, the arrow passes the end point's z; two frames later the
		// follow is off and its rigidbody kinematic while the arrow still flies.
		Until(() => arrow.transform.position.z > follow._endPointToFollow.position.z);
		Host.Step(); Host.Step();
		Assert.False(follow.enabled);
		Assert.True(follow.rigidbody.isKinematic && !arrow.isKinematic);
	}

	[Fact]
	public void SceneryHitStopsTheFollow()
	{
		Play(2);
		var follow = Object.FindObjectOfType<CameraMovementManager>();
		var arrow = Thumb(new Vector3(0f, 0f, 8f), Scenes.MinSpeed, 0f);
		Until(() => arrow.isKinematic);
		Host.Step();
		Assert.False(follow.enabled);
		Vector3 at = follow.transform.position;
		Host.Run(0.3f);
		Assert.True(follow.transform.position == at);
	}

	[Fact]
	public void AQuickShotAfterASceneryHitIsFollowed()
	{
		Play(2);
		var follow = Object.FindObjectOfType<CameraMovementManager>();
		var arrow = Thumb(new Vector3(0f, 0f, 8f), Scenes.MinSpeed, 0f);
		Until(() => arrow.isKinematic);
		Vector3 at = follow.transform.position;
		Thumb(new Vector3(0f, 0f, 8f), Scenes.MinSpeed, 0f);		// released within 0.1 s of the hit
		Host.Run(0.2f);
		Assert.True(follow.enabled && follow.transform.position != at);
	}

	[Fact]
	public void EachNewArrowFindsTheFollowCameraStillAtItsStartPoseAndRestFieldOfView()
	{
		Play(2, 0, 1);
		Transform cam = GameObject.Find("/MainBody/MainCameraParent").transform;
		Vector3 at = cam.position, facing = cam.forward;
		Thumb(Apple(0).transform.position, Scenes.MaxSpeed, 300f);		// full pull: field of view 45
		Until(() => Held() != null);		// the apple arrow flew on into scenery while the camera circled
		Host.Run(0.3f);
		// 0.3 s after the next arrow appears, the camera is back at the pose and the field of view
		// of 60 that it had before the first shot.
		Assert.True(cam.position == at && cam.forward == facing);
		Assert.Equal(60f, Camera.main.fieldOfView);
	}

	[Fact]
	public void CharacterHitCirclesTheEndPoint()
	{
		Play(2);
		var follow = Object.FindObjectOfType<CameraMovementManager>();
		Thumb(new Vector3(0f, 0.9f, 15f), Scenes.MaxSpeed, 300f);
		Until(() => Status() == GameManager.eGameStatus.LEVEL_FAILED);
		Host.Run(0.3f);
		// Between two samples 0.3 s apart the camera moves yet keeps its distance to the end point
		// to two decimals, so it is circling that point.
		float d = Vector3.Distance(follow.transform.position, follow._endPointToFollow.position);
		Vector3 at = follow.transform.position;
		Host.Run(0.3f);
		Assert.True(follow.enabled && follow.transform.position != at);
		Assert.Equal(d, Vector3.Distance(follow.transform.position, follow._endPointToFollow.position), 2);
	}
}
