// The challenge stack (StartSequenceOther), the career stack (StartSequenceCall) and the tween (Camera_Move), in scenes built the host's way.
using System.Linq;
using UnityEngine;
using Xunit;

public class ChallengeStackTests : GameTest
{
	GameStatus mStatus;
	PowerBar mBar;

	/// <summary>
	/// The scene is built, then advanced one step before the status singleton and power bar are
	/// read, so the tests see the state left by the first frame.
	/// </summary>
	void Build(int apples = 3, int limit = 5, bool consecutive = false)
	{
		Host.Build(() => ChallengeExample.Scene(apples, limit, consecutive));
		Host.Step();
		mStatus = GameStatus.instances;
		mBar = Object.FindObjectOfType<PowerBar>();
	}

	/// <summary>
	/// Places a solid apple on the path of a 10-pixel pull; the apple-hit test shows that such a
	/// pull right after this call hits it.
	/// </summary>
	static GameObject Apple() { return StackKit.Solid(StackKit.O("Apple", 0, 1.45f, 3, "Apple"), 0.5f, 0.5f, 0.5f); }

	// Press, drag right px pixels, release.
	static void Pull(float px)
	{
		// The two steps after the move leave the pull and bar in place before release; the drag
		// test checks both at that point.
		Host.MouseDown(100, 100); Host.Step();
		Host.MouseMove(100 + px, 100); Host.Step(); Host.Step();
		Host.MouseUp(100 + px, 100); Host.Step();
	}

	/// <summary>
	/// A hit is made by placing an apple before a 10-pixel pull; the 1.5 seconds let the arrow land
	/// and the next arrow or the end of the game follow.
	/// </summary>
	static void Shot(bool hit) { if (hit) Apple(); Pull(10); Host.Run(1.5f); }

	static Transform Arrow() { return StackKit.T("Arrow(Clone)"); }

	[Fact]
	public void StartSetsLevelGravityCameraAndActiveArrow()
	{
		Host.Platform = RuntimePlatform.Android;
		Build(4, 6);
		// The target apple count starts equal to the apple count, here 4 of 6 arrows.
		Assert.Equal(new[] { 4, 6, 4 }, new[] { mStatus._noOffApple, mStatus._arrowLimit, mStatus._targetApple });
		Assert.Equal(-12f, Physics.gravity.y);
		Assert.NotNull(StackKit.T("Level(Clone)"));
		Assert.Same(StackKit.T("Arrowclone11"), Arrow().parent);
		Assert.Equal(GameStatus.EGameStates.ACTIVE, mStatus._currentGameStatus);
		Assert.True(InputCont.instances._checkIsMobile);
		Host.Run(0.5f);
		// Half a second after start the camera has reached x 5.6, checked to four decimals.
		Assert.Equal(5.6f, StackKit.T("Camera").position.x, 4);
	}

	[Fact]
	public void DragFillsBarReleaseLaunchesFromItStringSpringsBack()
	{
		Build();
		Transform str = StackKit.T("string controller");
		Host.MouseDown(100, 100); Host.Step();
		Host.MouseMove(110, 100); Host.Step(); Host.Step();
		Assert.True(str.localPosition.z < -0.6f);
		float d = mBar._distances;
		// The bar's x scale is the pull distance itself.
		Assert.True(d > 0.1f && mBar.transform.localScale.x == d);
		Host.MouseUp(110, 100); Host.Step();
		Rigidbody r = Arrow().rigidbody;
		Assert.False(r.isKinematic);
		// Launch speed along z is the pull distance times 110; a 10-pixel touch pull gives 23.773,
		// so the distance there is about 0.2161.
		Assert.Equal(d * 110f, r.velocity.z, 3);
		Assert.False(mBar.ShowProgressBar);
		Host.Run(0.15f);
		// After 0.15 seconds the string is back at the rest point.
		Assert.Equal(StackKit.T("StringRest").position, str.position);
		// The arrow's down axis follows its velocity, within 2 degrees.
		Assert.True(Vector3.Angle(-Arrow().up, r.velocity) < 2f);
	}

	// The drag above fed as touches on a phone, each with the delta the device gives, pulls and launches as the mouse does (23.773).
	[Fact]
	public void TouchDragOnPhoneFillsBarAsTheMouseDrag()
	{
		Host.Platform = RuntimePlatform.Android;
		Build();
		foreach (var (p, x) in new[] { (TouchPhase.Began, 100f), (TouchPhase.Moved, 110f), (TouchPhase.Stationary, 110f), (TouchPhase.Ended, 110f) })
		{
			// Only the Moved touch carries a delta, 10 pixels, as the mouse moves 100 to 110.
			Host.SetTouches(new Touch { phase = p, position = new Vector2(x, 100), deltaPosition = new Vector2(p == TouchPhase.Moved ? 10 : 0, 0) });
			Host.Step();
		}
		Assert.Equal(23.773f, Arrow().rigidbody.velocity.z, 3);
	}

	[Theory]
	[InlineData(0f, 10f)]
	[InlineData(60f, 40f)]
	public void LaunchSpeedHeldTo10To40(float px, float speed)
	{
		Build();
		Pull(px);
		Assert.Equal(speed, Arrow().rigidbody.velocity.z, 3);
	}

	[Fact]
	public void GroundHitLeavesCloneAndBringsNextArrow()
	{
		Build();
		Transform first = Arrow();
		Shot(false);
		// A miss leaves a stuck clone near the ground, and a fresh kinematic arrow replaces the
		// fired one.
		Assert.True(StackKit.T("ArrowClone(Clone)").position.y < 0.5f);
		Assert.NotSame(first, Arrow());
		Assert.True(Arrow().rigidbody.isKinematic);
		// One miss brings the count of made arrows to 2.
		Assert.Equal(2, mStatus._totalGenerateArrow);
		Assert.Equal(GameStatus.EGameStates.ACTIVE, mStatus._currentGameStatus);
	}

	[Fact]
	public void AppleHitCountsAndLastAppleCompletes()
	{
		Build(1);
		var apple = Apple();
		Pull(10); Host.Run(0.3f);
		Assert.Equal(0, mStatus._noOffApple);
		// The hit apple is released to physics.
		Assert.False(apple.rigidbody.isKinematic);
		Host.Run(1.5f);
		Assert.Equal(GameStatus.elevelCheck.LEVEL_COMPLETE, mStatus._levelCheckStatus);
		Assert.Equal(GameStatus.EGameStates.ISGAMEOVER, mStatus._currentGameStatus);
		// Hitting the last apple makes no further arrow, so the count stays at 1.
		Assert.Equal(1, mStatus._totalGenerateArrow);
	}

	[Fact]
	public void PlayerHitEndsGame()
	{
		Build();
		Transform player = StackKit.T("Player");
		// Moves the player into the path of a 10-pixel pull.
		player.position = new Vector3(0, 1.4f, 3);
		Pull(10); Host.Run(0.5f);
		Assert.Equal(GameStatus.EGameStates.ISGAMEOVER, mStatus._currentGameStatus);
		// The stuck clone is parented to the player, and no new arrow is made.
		Assert.Same(player, StackKit.T("ArrowClone(Clone)").parent);
		Assert.False(player.rigidbody.isKinematic);
		Assert.Null(Arrow());
	}

	[Fact]
	public void LevelCreationStartsLevelOneWithItsValues()
	{
		GameStatus gs = null;
		Host.Build(() =>
		{
			var g = StackKit.O("Levels");
			gs = g.AddComponent<GameStatus>();
			// Two levels: level i has i + 2 apples and an arrow limit of i + 5.
			g.AddComponent<LevelCreation>()._gameLevels = Enumerable.Range(0, 2).Select(i => new _levels { _levelPrefab = Host.Prefab(StackKit.O("Level" + i)), _prefabCreationPoint = g.transform, _applesToShoot = i + 2, _arrowlimit = i + 5 }).ToArray();
		});
		Host.Step();
		Assert.NotNull(StackKit.T("Level1(Clone)"));
		// Stage 1 picks the second level, so for i = 1 the values are 3 apples and a limit of 6.
		Assert.Equal(new[] { 1, 3, 6 }, new[] { gs._cuurentStage, gs._noOffApple, gs._arrowLimit });
	}

	// Shots as hit (1) or miss (0); target 3 of 5, consecutive.
	[Theory]
	[InlineData("111", GameStatus.elevelCheck.LEVEL_COMPLETE)]
	[InlineData("1011", GameStatus.elevelCheck.LEVEL_NOT_COMPLETE)]
	[InlineData("00000", GameStatus.elevelCheck.LEVEL_NOT_COMPLETE)]
	public void ConsecutiveRuleAndArrowLimitDecideTheEnd(string shots, GameStatus.elevelCheck end)
	{
		Build(3, 5, true);
		foreach (char c in shots)
		{
			// The game must still be active before every shot, so it cannot end early.
			Assert.Equal(GameStatus.EGameStates.ACTIVE, mStatus._currentGameStatus);
			Shot(c == '1');
		}
		Assert.Equal(end, mStatus._levelCheckStatus);
		Assert.Equal(GameStatus.EGameStates.ISGAMEOVER, mStatus._currentGameStatus);
		Assert.Null(Arrow());
	}
}

public class CareerStackTests : GameTest
{
	GameStatusCarrer mStatus;
	Transform mCam;

	void Build(int apples = 1, int limit = 3, params Vector3[] at)
	{
		// The points in at are passed to the career scene along with the apple count and arrow
		// limit.
		Host.Build(() => CareerExample.Scene(apples, limit, at));
		Host.Step();
		mStatus = GameStatusCarrer.instances;
		mCam = Camera.main.transform;
	}

	static Transform Arrow() { return StackKit.T("ArrowParrent(Clone)"); }

	/// <summary>
	/// A target straight ahead, where the shot comes down on the ground.
	/// </summary>
	static readonly Vector3 Ahead = new Vector3(0, 0, 4);

	// The shot: a drag released on the target, through FPSControls.
	static Transform Fire(Vector3 at, float drag = 100)
	{
		// The arrow is taken before the shot, because a landing or hit can replace the current
		// arrow.
		Transform a = Arrow();
		CareerExample.Shoot(at, drag);
		return a;
	}

	[Fact]
	public void StartCreatesLevelAndFirstArrow()
	{
		Build(2, 4);
		Assert.NotNull(StackKit.T("Level(Clone)"));
		Assert.Equal(new[] { 2, 4, 1 }, new[] { mStatus._noOffApple, mStatus._arrowLimit, mStatus._totalGenerateArrow });
		Assert.NotNull(Arrow());
		Assert.Equal(GameStatusCarrer.eGameStates.ACTIVE, mStatus._currentGameStatus);
	}

	[Fact]
	public void DragFiresOnceOnlyWhileHeldActiveAndGameActive()
	{
		Build();
		Transform a = Arrow();
		var state = a.GetComponent<ArrowStateCla>();
		// Under status 3 the shot is ignored, and under status 2 it can go; the idle arrow state
		// then still keeps it kinematic.
		MyEVENTCllasic.instances.onCheckGameStatus(3);
		Fire(Ahead);
		MyEVENTCllasic.instances.onCheckGameStatus(2);
		state._currentArrowState = ArrowStateCla.eCurrArrowState.IDLE;
		Fire(Ahead);
		Assert.True(a.rigidbody.isKinematic);
		state._currentArrowState = ArrowStateCla.eCurrArrowState.ACTIVE;
		Fire(Ahead);
		// A 100-pixel drag gives a speed of about 16, and the camera body takes the same velocity.
		Assert.InRange(a.rigidbody.velocity.magnitude, 15.5f, 16.5f);
		Assert.Equal(a.rigidbody.velocity, mCam.rigidbody.velocity);
		Assert.True(a.GetComponent<FPSControls>().trail.enabled);
		// Once the arrow has landed and frozen, a further drag does not fire it again.
		Until(() => a.rigidbody.isKinematic);
		Fire(Ahead);
		Assert.True(a.rigidbody.isKinematic);
	}

	[Fact]
	public void LandingFreezesThenNextArrowAfterHalfSecondAndCameraReturns()
	{
		Build();
		Host.Run(0.6f);
		// The marked object is destroyed when the next arrow comes.
		var marked = StackKit.O("Marked").AddComponent<DestroyObject>().gameObject;
		Transform a = Fire(Ahead);
		// The landing is taken as a height below 2.04, and one more step lets the freeze and
		// trail-off happen.
		Until(() => a.position.y < 2.04f);
		Host.Step();
		Assert.True(a.rigidbody.isKinematic && mCam.rigidbody.isKinematic);
		Assert.False(a.GetComponent<FPSControls>().trail.enabled);
		// The next arrow appears between 0.45 and 0.55 seconds after the landing.
		Host.Run(0.45f);
		Assert.Same(a, Arrow());
		Host.Run(0.1f);
		Assert.NotSame(a, Arrow());
		Assert.True(StackKit.T("ArrowClone(Clone)").position.y < 2.04f);
		Assert.True(marked == null);
		// After 0.55 seconds more the camera is back at (0, 4, -3), facing the new arrow.
		Host.Run(0.55f);
		Assert.Equal(new Vector3(0, 4, -3), mCam.position);
		Assert.True((Arrow().position - mCam.position).normalized == mCam.forward);
	}

	[Fact]
	public void BoundaryFreezesHidesAndBringsNextArrowAtOnce()
	{
		Build();
		// A wall tagged Boundry at z 6.5 stands between the arrow and a target at z 6.
		StackKit.Solid(StackKit.O("Wall", 0, 3, 6.5f, "Boundry"), 10, 6, 1, false);
		Transform a = Fire(new Vector3(0, 3, 6), 200);
		var mesh = a.GetChild(0).GetComponent<Renderer>();
		Host.Run(0.4f);
		Assert.True(mCam.rigidbody.isKinematic);
		Assert.False(mesh.enabled);
		// After a boundary hit the next arrow comes at once, bringing the count to 2.
		Assert.NotNull(Arrow());
		Assert.NotSame(a, Arrow());
		Assert.Equal(2, mStatus._totalGenerateArrow);
	}

	[Fact]
	public void AppleHitCountsAndLastAppleCompletes()
	{
		Build(1, 3, new Vector3(0, 2.6f, 3));
		Fire(new Vector3(0, 2.6f, 3), 200);
		Host.Run(0.4f);
		Assert.Equal(0, mStatus._noOffApple);
		Assert.False(StackKit.T("Apple").rigidbody.isKinematic);
		Host.Run(1.5f);
		Assert.Equal(GameStatusCarrer.elevelCheck.LEVEL_COMPLETE, mStatus._levelCheckStatus);
		Assert.Equal(GameStatusCarrer.eGameStates.ISGAMEOVER, mStatus._currentGameStatus);
	}

	[Fact]
	public void PlayerHitEndsGame()
	{
		Build();
		Transform player = StackKit.T("Player");
		player.position = new Vector3(0, 2.6f, 3);
		Transform a = Fire(player.position, 200);
		Host.Run(1f);
		Assert.Equal(GameStatusCarrer.eGameStates.ISGAMEOVER, mStatus._currentGameStatus);
		Assert.Same(player, a.parent);
		Assert.False(player.rigidbody.isKinematic);
		// After a player hit the fired arrow stays current, so no new arrow is made.
		Assert.Same(a, Arrow());
	}

	[Fact]
	public void ArrowLimitEndsNotComplete()
	{
		Build(1, 2);
		// Two shots that land ahead use the limit of 2 without hitting the apple.
		for (int i = 0; i < 2; i++)
		{
			Assert.Equal(GameStatusCarrer.eGameStates.ACTIVE, mStatus._currentGameStatus);
			Fire(Ahead);
			Host.Run(1.5f);
		}
		Assert.Equal(GameStatusCarrer.elevelCheck.LEVEL_NOT_COMPLETE, mStatus._levelCheckStatus);
		Assert.Equal(GameStatusCarrer.eGameStates.ISGAMEOVER, mStatus._currentGameStatus);
	}
}

public class TweenStackTests : GameTest
{
	[Fact]
	public void EachClickSlidesCameraToNextStagePointOverHalfSecond()
	{
		Camera_Move move = null;
		// The camera starts at (1, 2, 3) and has ten stage points; going by the asserts, point k
		// has x = 1 + 0.4k.
		Host.Build(() => { move = StackKit.Cam(1, 2, 3).AddComponent<Camera_Move>(); move._stageBasedCameraPostion = StackKit.Points(10); });
		Host.Step();
		Transform cam = move.transform;
		for (int i = 0; i < 2; i++)
		{
			Host.MouseDown(10, 10); Host.Step();
			Host.Run(0.25f);
			// The first click slides to point 0, its starting spot. For i = 1, after 0.25 seconds
			// the x is 1.4 - 0.2 = 1.2, the midpoint of the half-second slide from 1 to 1.4.
			Assert.Equal(1 + 0.4f * i - (i > 0 ? 0.2f : 0), cam.position.x, 3);
			Host.Run(0.25f);
			Assert.Equal(new Vector3(1 + 0.4f * i, 2, 3), cam.position);
		}
		// Ten more clicks would pass index 9, but the camera stays on the last point, x = 1 + 0.4
		// × 9 = 4.6.
		for (int i = 2; i < 12; i++) { Host.MouseDown(10, 10); Host.Step(); }		// clicks past the last stage stay on it
		Host.Run(0.5f);
		Assert.Equal(1 + 0.4f * 9, cam.position.x, 3);
	}
}
