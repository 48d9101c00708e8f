/*
 * Tests for the effects scripts that check what can be observed: a computed launch speed and
 * facing, a slider revealing filler pixels as its thumb is dragged, scrolling texture offsets,
 * timed and conditional removal, screen-scaled font size and frame rate, look-at turns, eye angles
 * and removal of listed objects. Each test creates its objects inside a Host.Build callback and
 * keeps references in captured locals. It then calls Host.Step for single frames or Host.Run for
 * spans of seconds before asserting. Removal is checked through the bool conversion of objects,
 * which gives false once one is destroyed.
 */
using UnityEngine;
using Xunit;

// J17 launch speed, J18 slider, J19 scene effects.
public class EffectsTests : GameTest
{
	/// <summary>
	/// Passes when the two vectors are less than 1e-3 apart; the failure message shows the expected
	/// value, then the actual one.
	/// </summary>
	static void Near(Vector3 e, Vector3 a) { Assert.True((e - a).magnitude < 1e-3f, e + " vs " + a); }

	// The shot at that speed and pitch passes through the target; the mover faces it, pitched up.
	[Theory]
	[InlineData(3f, 20f, 30f)]
	[InlineData(-4f, 12f, 45f)]
	public void Job17_SpeedHitsTargetAboveAndBelow(float h, float x, float angle)
	{
		var m = new GameObject("Mover").transform;
		m.position = new Vector3(2f, 1f, 0f);
		// The target lies x units away horizontally along (0.6, 0, 0.8), a unit direction, and h
		// above or below the mover; a is the launch angle in radians and c is its cosine.
		float v = ProjectileVelocity.projectile_speed(m.position + new Vector3(x * 0.6f, h, x * 0.8f), m, angle), a = angle * Mathf.Deg2Rad, c = Mathf.Cos(a);
		// A shot at speed v and angle a rises x tan a − 9.81 x² / (2 v² cos² a) after x horizontal
		// units, and this must equal h to two places; in the first case 20 tan 30° ≈ 11.55, so the
		// drop term must come to about 8.55.
		Assert.Equal(h, x * Mathf.Tan(a) - 9.81f * x * x / (2f * v * v * c * c), 2);
		// Expected facing is the horizontal direction scaled by cos a, with sin a as its height:
		// about (0.52, 0.5, 0.69) at 30°.
		Near(new Vector3(0.6f * c, Mathf.Sin(a), 0.8f * c), m.forward);
	}

	// Slider at x -2 (4 wide) under an orthographic camera (64 px a unit); the filler is 66 x 67, each pixel its own colour.
	static Texture2D Slider(out Transform thumb)
	{
		Transform th = null;
		Host.Build(() =>
		{
			var cam = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
			cam.orthographic = true;
			cam.transform.position = new Vector3(0f, 0f, -10f);
			var s = new GameObject("Slider").AddComponent<HoriZontalSlider>();
			s.transform.position = new Vector3(-2f, 0f, 0f);
			th = new GameObject("Thumb").transform;
			th.parent = s.transform;
			th.position = s.transform.position;
			th.gameObject.AddComponent<BoxCollider>();
			var tex = new Texture2D(66, 67);
			// Each pixel gets its own colour from Art, so a test can tell which source column
			// shows where.
			for (int i = 0; i < 66; i++) for (int j = 0; j < 67; j++) tex.SetPixel(i, j, Art(i, j));
			s._Filler = Host.Prefab(new GameObject("Filler"));
			s._Filler.AddComponent<Renderer>().sharedMaterial = new Material { mainTexture = tex };
		});
		Host.Step();
		thumb = th;
		// After the first step a copy named Filler(Clone) exists, and the tests read the main
		// texture of its material.
		return (Texture2D)GameObject.Find("Filler(Clone)").renderer.material.mainTexture;
	}

	static Color Art(int i, int j) { return new Color(i / 66f, j / 67f, 1f, 1f); }

	[Fact]
	public void Job18_DraggingThumbMovesItAlongXAndRevealsFillerInProportion()
	{
		var t = Slider(out Transform thumb);
		// Counts the columns of row 30 that are not fully transparent, which is how much of the
		// filler is shown.
		int Revealed() { int n = 0; for (int i = 0; i < 66; i++) if (t.GetPixel(i, 30).a > 0f) n++; return n; }
		// With the thumb at the left end of the track, nothing is shown yet.
		Assert.Equal(0, Revealed());
		// On the default 960 by 640 screen the camera centre is pixel 480; at 64 px a unit, x 352
		// is 128 px to the left, world x −2, where the thumb sits.
		Host.MouseDown(352f, 330f);
		Host.Step();
		Host.MouseMove(416f, 330f);
		Host.Step();
		// 416 is 64 px right of the press, one unit, so the thumb moves to world x −1.
		Near(new Vector3(-1f, 0f, 0f), thumb.position);
		// A quarter of the 4-unit track reveals 16 of the 66 columns (16.5 rounded down).
		Assert.Equal(16, Revealed());
		Host.MouseMove(544f, 330f);
		Host.Step();
		// 544 is world x 1, three quarters along: 49.5 rounds down to 49.
		Assert.Equal(49, Revealed());
	}

	// Back to the middle, past each end, then a press off the thumb after the release.
	[Fact]
	public void SliderShowsArtLeftOfThumbBothWaysStaysOnTrackAndReleases()
	{
		var t = Slider(out Transform thumb);
		// Steps one frame, then checks the thumb's x and that every column left of cols shows its
		// original Art colour while the rest are clear.
		void Shows(float x, int cols)
		{
			Host.Step();
			Near(new Vector3(x, 0f, 0f), thumb.position);
			for (int i = 0; i < 66; i++) for (int j = 0; j < 67; j++) Assert.Equal(i < cols ? Art(i, j) : Color.clear, t.GetPixel(i, j));
		}
		Host.MouseDown(352f, 330f);
		Host.Step();
		Host.MouseMove(544f, 330f);
		Shows(1f, 49);
		Host.MouseMove(480f, 330f);
		// World x 0 is halfway along: 33 columns.
		Shows(0f, 33);
		Host.MouseMove(900f, 330f);
		// 900 px would be about 6.6 units right of the centre; the thumb stops at the track's end,
		// x 2, and all 66 columns show.
		Shows(2f, 66);
		Host.MouseMove(50f, 330f);
		// 50 px lies past the left end, so the thumb stops at −2 and nothing shows.
		Shows(-2f, 0);
		Host.MouseUp(50f, 330f);
		Host.Step();
		// A press at world x 1 after the release, away from the thumb at −2, must not move it.
		Host.MouseDown(544f, 330f);
		Shows(-2f, 0);
	}

	[Fact]
	public void Job19_CloudsScrollEachFrameAndReset()
	{
		OffSetManager o = null;
		Host.Build(() =>
		{
			o = new GameObject("Clouds").AddComponent<OffSetManager>();
			o._mMyMaterial = new Material();
			o._fSpeedX = 0.01f;
			o._fSpeedY = 0.02f;
		});
		for (int i = 0; i < 3; i++) Host.Step();
		// Three steps add the per-step speeds three times: (0.03, 0.06).
		Near(new Vector3(0.03f, 0.06f), o._mMyMaterial.mainTextureOffset);
		o.InitOffSet();
		Host.Step();
		// After InitOffSet and one step, one step's worth is left: (0.01, 0.02).
		Near(new Vector3(0.01f, 0.02f), o._mMyMaterial.mainTextureOffset);
	}

	[Fact]
	public void ApplePiecesFlyOutAt8ThenAllGoAfter4s()
	{
		AppleParticlesManager a = null;
		Host.Build(() =>
		{
			a = new GameObject("Apple").AddComponent<AppleParticlesManager>();
			a.transform.position = new Vector3(1f, 2f, 3f);
			a._applePieces = new Rigidbody[2];
			for (int i = 0; i < 2; i++)
			{
				var p = new GameObject("Piece");
				p.transform.parent = a.transform;
				// Piece 0 sits at local (1, 0, 0) and piece 1 at (0, 1, 1); the apple's scale is
				// 1, so these are also their world offsets from the apple.
				p.transform.localPosition = new Vector3(1f - i, i, i);
				(a._applePieces[i] = p.AddComponent<Rigidbody>()).useGravity = false;
			}
		});
		Host.Step();
		// Each piece must fly straight out from the apple at speed 8: piece 0 at (8, 0, 0), piece
		// 1 at about (0, 5.66, 5.66); gravity is off for them.
		foreach (Rigidbody p in a._applePieces) Near((p.transform.position - a.transform.position).normalized * 8f, p.velocity);
		Host.Run(3.9f);
		// The apple is still there 3.9 s after the first step; 0.2 s later both it and its child
		// pieces are gone.
		Assert.True(a);
		Host.Run(0.2f);
		Assert.False(a || a._applePieces[0]);
	}

	[Fact]
	public void BannerTimedAndFailObjectsGoWhenDue()
	{
		GameObject banner = null, timed = null, onFail = null;
		GameManager gm = null;
		Host.Build(() =>
		{
			(banner = new GameObject("Banner")).AddComponent<TempAcheivementBanner>();
			(timed = new GameObject("Timed")).AddComponent<Destroy>()._destroyTime = 0.5f;
			(onFail = new GameObject("OnFail")).AddComponent<DestroyOnFail>();
			gm = new GameObject("GameManager").AddComponent<GameManager>();
		});
		// The timed object, set to 0.5 s, is still there at 0.45 s and gone by 0.55 s.
		Host.Run(0.45f);
		Assert.True(timed);
		Host.Run(0.1f);
		Assert.False(timed);
		Assert.True(banner);
		// The banner outlives 0.55 s but is gone by 1.05 s.
		Host.Run(0.5f);
		Assert.False(banner);
		Assert.True(onFail);
		// Setting the manager's status to failed removes the DestroyOnFail object within one step.
		gm._gameCurrentStatus = GameManager.eGameStatus.LEVEL_FAILED;
		Host.Step();
		Assert.False(onFail);
	}

	[Fact]
	public void TextScalesToScreenAndFrameRateIs60()
	{
		// Set to −1 first, so that the 60 checked below must come from Fps.
		Application.targetFrameRate = -1;
		Host.SetScreen(1200, 800);
		GUIText t = null;
		Host.Build(() =>
		{
			var g = new GameObject("Label");
			(t = g.AddComponent<GUIText>()).fontSize = 15;
			g.AddComponent<TextSizeManager>();
			g.AddComponent<Fps>();
		});
		Host.Step();
		// Font size 15 is expected to become 38 on a 1200 by 800 screen.
		Assert.Equal(38, t.fontSize);
		Assert.Equal(60, Application.targetFrameRate);
	}

	[Fact]
	public void SpineAndLookAtTurnToTheirTargets()
	{
		Transform spine = null, cam = null;
		Host.Build(() =>
		{
			var c = new GameObject("Char").AddComponent<AnimateChar>();
			c.spine = spine = new GameObject("Spine").transform;
			c.lookObject = new GameObject("Look").transform;
			c.lookObject.position = new Vector3(3f, 4f, 0f);
			cam = new GameObject("Cam").AddComponent<SmoothLookAtCS>().transform;
			cam.position = new Vector3(0f, 0f, -5f);
			// The camera's expected facing, (0, 1, 1) normalised, is the direction from its place
			// at (0, 0, −5) to this object at (0, 5, 0).
			new GameObject("ArrowParrent(Clone)").transform.position = new Vector3(0f, 5f, 0f);
		});
		cam.GetComponent<SmoothLookAtCS>().reset();
		Host.Run(2f);		// the look eases in
		// From the spine at the origin, (3, 4, 0) is 5 away, so the spine must face (0.6, 0.8, 0).
		Near(new Vector3(0.6f, 0.8f, 0f), spine.forward);
		Near(new Vector3(0f, 1f, 1f).normalized, cam.forward);
	}

	[Fact]
	public void EyesTurnToTheirClosedAngleAtTheirSpeed()
	{
		Transform eyes = null;
		Host.Build(() => { var e = new GameObject("Eyes").AddComponent<EyesBlink>(); e._speed = 60f; e._closeAngle = 20f; eyes = e.transform; });
		Host.Run(0.25f);
		// At 60 degrees a second, 0.25 s turns 15 degrees; a further 0.25 s would reach 30 but
		// stops at the close angle of 20.
		Assert.Equal(15f, eyes.localEulerAngles.z, 0);
		Host.Run(0.25f);
		Assert.Equal(20f, eyes.localEulerAngles.z, 2);
	}

	[Fact]
	public void RecretationRemovesItsListedObjects()
	{
		var o = new GameObject[3];
		Host.Build(() =>
		{
			for (int i = 0; i < 3; i++) o[i] = new GameObject("O" + i);
			var r = new GameObject("R").AddComponent<recretation>();
			r.gameplayObject = new[] { o[0].transform, o[1].transform, o[2].transform };
			r.size = 2;
		});
		Host.Step();
		recretation.instance.Destroy();
		Host.Step();
		// With size 2, only the first two listed transforms are removed; the third stays.
		Assert.False(o[0] || o[1]);
		Assert.True(o[2]);
	}
}
