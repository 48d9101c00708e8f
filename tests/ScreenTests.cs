// The menu and the screens, played in the example's scenes: taps on items, Escape as the back key.
using System.Linq;
using UnityEngine;
using Xunit;
using static GameManager.eGameStatus;
using R = eEXTERNAL_REQ_TYPE;

public abstract class ScreenTest : GameTest
{
	/// <summary>
	/// Scenes are registered after GameTest's reset, so each test can load them.
	/// </summary>
	protected ScreenTest() { Scenes.Register(); }

	/// <summary>
	/// Casts the shown screen; the cast throws if another kind of screen is up.
	/// </summary>
	protected static T Screen<T>() where T : GUIItemsManager { return (T)Scenes.Shown(); }
	protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
	protected static int Coins { get { return Pref("AS3D_Coins"); } }
	/// <summary>
	/// Counts the requests of one type recorded by the handler, which is made fresh for each test.
	/// </summary>
	protected static int Sent(R type) { return ExternalInterfaceHandler.Instance.Requests.Count(r => r.Type == type); }
	protected static bool Has(string name) { return GameObject.Find(name) != null; }
	protected static Vector3 At(string name) { return GameObject.Find(name).transform.position; }

	protected static void Menu() { Host.LoadScene(0); Host.Run(0.5f); }
	// Scene 1 (or 2) from its saved stage, with the start screen settled.
	protected static void Load(int scene = 1, int stage = 0)
	{
		// Scene 1 keeps its stage under the side-view key, and any other scene under the
		// first-person key.
		PlayerPrefs.SetInt(scene == 1 ? "SideViewStage" : "FPSViewStage", stage);
		Host.LoadScene(scene);
		Host.Run(0.5f);
	}
	/// <summary>
	/// The arguments run stage then scene, the reverse of Load.
	/// </summary>
	protected static void Play(int stage = 0, int scene = 1) { Load(scene, stage); Scenes.Tap("StartGameButton"); Host.Run(0.5f); }
	/// <summary>
	/// Escape is pressed and released a frame apart, as a single back-key tap.
	/// </summary>
	protected static void Esc() { Host.KeyDown(KeyCode.Escape); Host.Step(); Host.KeyUp(KeyCode.Escape); Host.Step(); }
	protected static void Until(string screen) { Until(() => Scenes.ShownName() == screen, 10f); Host.Step(); }
	protected static void Shoot(string target) { Scenes.Shoot(Scenes.AimPoint(At(target), Scenes.MaxSpeed), 40); }
	// Hit the apple of the level; end screen shown (buttons not yet).
	protected static void Win(string screen = "LevelCompleteScreen") { Shoot("Apple"); Until(screen); }
	/// <summary>
	/// A hit on the character's spine fails the level with the character-hit screen.
	/// </summary>
	protected static void Fail() { Shoot("Bip002 Spine"); Until("LevelFailedScreenCharachterHitUI2"); }
	/// <summary>
	/// The template in the manager's list, not a shown copy; a change to it appears in the next
	/// copy shown.
	/// </summary>
	protected static GameObject Template(string name) { return GameManager.instance._screenManager._screens.First(s => s.name == name); }
	/// <summary>
	/// The level is running with its level object and an arrow on the bow, and only the pause
	/// button is shown.
	/// </summary>
	protected static void Started(string level)
	{
		Assert.Equal("PauseButton", Scenes.ShownName());
		Assert.Equal(RUNNING, Status());
		Assert.True(Has(level));
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<ArrowDragAndTarget>()._lookAtPivotPoint.Find("Arrow(Clone)"));
	}
}

public class MenuScreenTests : ScreenTest
{
	[Theory]
	[InlineData("ClassicMode", 1, -15f, 0.02f)]
	[InlineData("StandardMode", 2, -5f, 0.015f)]
	public void ModeSetsPhysicsAndLoadsItsScene(string mode, int scene, float gravity, float maxDelta)
	{
		// Classic sets gravity -15 and a maximum frame step of 0.02 s, standard -5 and 0.015 s.
		// The scene index is saved and the loading screen shown at once. After 0.1 s the scene is
		// loaded with its start screen up, named ClassicModeLoading in both modes.
		Menu();
		Scenes.Tap(mode);
		Assert.Equal(gravity, Physics.gravity.y);
		Assert.Equal(maxDelta, Time.maximumDeltaTime);
		Assert.Equal(scene, Pref("LevelToLoad"));
		Assert.Equal("LoadingScreen", Scenes.ShownName());
		Host.Run(0.1f);
		Assert.Equal(scene, Application.loadedLevel);
		Assert.Equal("ClassicModeLoading", Scenes.ShownName());
	}

	[Fact]
	public void SoundFlipsAndIsRestoredOnNextStart()
	{
		Menu();
		Scenes.Tap("Sound");
		var m = Screen<MainMenuScreen>();
		var b = m._soundButton;
		Assert.Equal(1, Pref("SoundOff"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.All(new[] { m._soundGUITexture.texture, b._texNormalState, b._texSelectedState, b._texHoverState, b._texDisabledState }, t => Assert.Same(m._soundOffImage, t));
		// Volume is set back to 1 by hand, so the 0 read after reloading the menu comes from the
		// saved SoundOff flag.
		AudioListener.volume = 1f;
		Menu();
		m = Screen<MainMenuScreen>();
		Assert.Same(m._soundOffImage, m._soundGUITexture.texture);
		Assert.Equal(0f, AudioListener.volume);
		Scenes.Tap("Sound");
		Assert.Equal(0, Pref("SoundOff"));
		Assert.Equal(1f, AudioListener.volume);
		Assert.Same(m._soundOnImage, m._soundGUITexture.texture);
	}

	[Fact]
	public void RemoveAdsUnpaidChangesNothing()
	{
		Menu();
		// With no purchase reply, the request with data 1 is sent and the button stays.
		Scenes.Tap("RemoveAds");
		Assert.Contains((R.InAppNonConsumable, "1"), ExternalInterfaceHandler.Instance.Requests);
		Assert.True(Has("RemoveAds"));
	}

	[Fact]
	public void EscapeAsksToQuit()
	{
		Menu();
		Esc();
		Assert.Equal(1, Sent(R.ApplicationQuit));
	}
}

public class StartScreenTests : ScreenTest
{
	[Fact]
	public void StartLoadsLevelAndArrowAndPauseButtonRuns()
	{
		Load();
		Scenes.Tap("StartGameButton");
		// The tap does not start play at once: status is IDLE until the start finishes within 0.5
		// s.
		Assert.Equal(IDLE, Status());
		Host.Run(0.5f);
		Started("Level1_1(Clone)");
	}

	[Fact]
	public void BackStartsTheSavedStage()
	{
		// Saved stage 1 starts as Level2_1, and Escape on the start screen acts as Start.
		Load(1, 1);
		Esc();
		Host.Run(0.5f);
		Started("Level2_1(Clone)");
	}

	[Fact]
	public void TapBeforeEntrySettlesDoesNothing()
	{
		Host.LoadScene(1);
		// One frame after loading is too early: the tap is ignored and no arrow appears.
		Host.Step();
		Scenes.Tap("StartGameButton");
		Host.Run(0.5f);
		Assert.Equal("ClassicModeLoading", Scenes.ShownName());
		Assert.False(Has("Arrow(Clone)"));
	}
}

public class PauseScreenTests : ScreenTest
{
	[Fact]
	public void PauseStopsInputAndResumeRuns()
	{
		Play();
		var rig = UnityEngine.Object.FindObjectOfType<ArrowDragAndTarget>();
		Scenes.Tap("Pause");
		Assert.Equal("Pause Screen", Scenes.ShownName());
		Assert.Equal(PAUSED, Status());
		Assert.False(rig.enabled);
		Host.Run(0.6f);
		Scenes.Tap("Resume");
		Host.Run(0.5f);
		Assert.Equal(RUNNING, Status());
		Assert.True(rig.enabled);
	}

	[Fact]
	public void TapOnPauseDrawsNoArrow()
	{
		Play();
		Scenes.Tap("Pause");
		Host.Run(0.6f);
		Scenes.Tap("Resume");
		Host.Run(0.5f);
		// The tap on Resume must not be taken as a draw, so the arrow stays kinematic.
		Assert.True(GameObject.Find("Arrow(Clone)").rigidbody.isKinematic);
	}

	[Fact]
	public void BackAfterTheWinningHitKeepsTheLevelFinished()
	{
		Play();
		Shoot("Apple");
		// Escape after the winning hit doesn't pause; the complete screen follows and the status
		// stays LEVEL_FINISHED.
		Until(() => Status() == LEVEL_FINISHED);
		Esc();
		Until("LevelCompleteScreen");
		Assert.Equal(LEVEL_FINISHED, Status());
	}

	[Fact]
	public void BackFreezesAFlyingArrowAndResumeLetsItHitTheApple()
	{
		Play();
		Shoot("Apple");
		Host.Run(0.05f);
		var arrow = GameObject.Find("Arrow(Clone)").rigidbody;
		// The first Escape pauses mid-flight, and the arrow turns kinematic and holds still for 1
		// s. The second Escape resumes it, and it goes on to hit the apple.
		Esc();
		Vector3 p = arrow.transform.position;
		Host.Run(1f);
		Assert.True(arrow.isKinematic);
		Assert.Equal(p, arrow.transform.position);
		Esc();
		Until("LevelCompleteScreen");
		Assert.Equal(LEVEL_FINISHED, Status());
	}

	[Fact]
	public void RestartResetsStageAndPlayStartsByItself()
	{
		Play(1);
		Esc();
		Host.Run(0.6f);
		// Restart from stage 1 saves stage 0, and within 1 s Level1_1 is running with no Start
		// tap.
		Scenes.Tap("Restart");
		Assert.Equal(0, Pref("SideViewStage"));
		Host.Run(1f);
		Started("Level1_1(Clone)");
	}

	[Fact]
	public void MenuResetsLevelAndScoreAndLoadsTheMenu()
	{
		Play();
		Win();
		Host.Run(0.5f);
		Scenes.Tap("NextLevel");
		Esc();
		Host.Run(0.6f);
		// Menu loads scene 0 at once; a new classic game then starts at score 0 and level 1.
		Scenes.Tap("Menu");
		Assert.Equal(0, Application.loadedLevel);
		Host.Run(0.5f);
		Scenes.Tap("ClassicMode");
		Host.Run(1f);
		Assert.Equal("0", GameObject.Find("Score_Value").guiText.text);
		Assert.Equal("1", GameObject.Find("Level_Value").guiText.text);
	}
}

public class LevelCompleteScreenTests : ScreenTest
{
	[Fact]
	public void ShowsScorePaysCoinsAndNextLevelPlaysOn()
	{
		Play();
		Win();
		var s = Screen<LevelCompletionScreen>();
		// One apple gives a score and best of 100, saves the best, sends the score out and pays 50
		// coins. No rating is asked here, and NextLevel appears only after 0.5 s.
		Assert.Equal("100", s._scoreText.text);
		Assert.Equal("100", s._bestScoreText.text);
		Assert.Equal(100, Pref("SideViewBest"));
		Assert.Contains((R.Send_Score, "100"), ExternalInterfaceHandler.Instance.Requests);
		Assert.Equal(50, Coins);
		Assert.Equal(0, Sent(R.RateApplication));
		Assert.False(Has("NextLevel"));
		Host.Run(0.5f);
		Scenes.Tap("ShareButton");
		Assert.Contains((R.ShareScore, "100"), ExternalInterfaceHandler.Instance.Requests);
		Scenes.Tap("NextLevel");
		// Next level replaces Level1_1 with Level1_2 and runs without a Start tap.
		Started("Level1_2(Clone)");
		Assert.False(Has("Level1_1(Clone)"));
	}

	[Fact]
	public void CloneScreenPaysNoCoins()
	{
		Play();
		// The flag is set on the template, so the copy shown on winning pays nothing.
		Template("LevelCompleteScreen").GetComponent<LevelCompletionScreen>()._isCloneScreen = true;
		Win();
		Assert.Equal(0, Coins);
	}

	[Fact]
	public void TenthEndScreenAsksForRating()
	{
		// With 9 saved, this win's end screen is the tenth.
		PlayerPrefs.SetInt("OverTime", 9);
		Play();
		Win();
		Assert.Equal(1, Sent(R.RateApplication));
	}

	[Fact]
	public void ThirdNextLevelAsksForRating()
	{
		Play();
		for (int i = 1; i <= 3; i++)
		{
			Win();
			Host.Run(0.5f);
			Scenes.Tap("NextLevel");
			// Integer division gives 0, 0, 1, so the request is sent only on the third NextLevel
			// tap.
			Assert.Equal(i / 3, Sent(R.RateApplication));
			Esc();
			Host.Run(0.6f);
			Scenes.Tap("Restart");
			Host.Run(1f);
		}
	}
}

public class LevelFailedScreenTests : ScreenTest
{
	[Fact]
	public void ShowsStatsAndResetLevelSpendsARetry()
	{
		// Prefs are set before loading, so the fail screen shows score 0, best 0, 70 coins and 2
		// retries.
		PlayerPrefs.SetInt("AP_ResetLevel", 2);
		PlayerPrefs.SetInt("AS3D_Coins", 70);
		Play();
		Fail();
		var s = Screen<LevelFailedScreen>();
		Assert.Equal(new[] { "0", "0", "70", "2" }, new[] { s._scoreText.text, s._bestScoreText.text, s._totalCoinsText.text, s._resetLevelPurcahseText.text });
		Scenes.Tap("ResetLevel");
		Assert.Equal(1, Pref("AP_ResetLevel"));
		Host.Run(1f);
		Started("Level1_1(Clone)");
	}

	[Fact]
	public void NoRetriesShowBuyAndRestartTopsUpToThree()
	{
		Play();
		Fail();
		Assert.Equal("Buy", Screen<LevelFailedScreen>()._resetLevelPurcahseText.text);
		Host.Run(0.5f);
		Scenes.Tap("Restart");
		// With no retries the label reads Buy, and Restart sets the count to 3.
		Assert.Equal(3, Pref("AP_ResetLevel"));
		Host.Run(1f);
		Started("Level1_1(Clone)");
	}

	[Fact]
	public void AddResetLevelBuysOneForHundredCoinsThatResetLevelSpends()
	{
		PlayerPrefs.SetInt("AS3D_Coins", 150);
		Play();
		Fail();
		var s = Screen<LevelFailedScreen>();
		Scenes.Tap("AddResetLevel");
		// With 150 coins, the first tap pays 100 for one retry and leaves 50; the second, with
		// less than 100, changes nothing.
		Scenes.Tap("AddResetLevel");
		Assert.Equal(new[] { 50, 1 }, new[] { Coins, Pref("AP_ResetLevel") });
		Assert.Equal(new[] { "50", "1" }, new[] { s._totalCoinsText.text, s._resetLevelPurcahseText.text });
		Scenes.Tap("ResetLevel");
		Assert.Equal(0, Pref("AP_ResetLevel"));
	}

	[Fact]
	public void MenuClearsTheScoreForTheNextGame()
	{
		Play();
		Win();
		Host.Run(0.5f);
		Scenes.Tap("NextLevel");
		// A win then a fail; Menu must drop the 100 earned, so the next classic game shows 0.
		Fail();
		Host.Run(0.5f);
		Scenes.Tap("Menu");
		Host.Run(0.5f);
		Scenes.Tap("ClassicMode");
		Host.Run(1f);
		Assert.Equal("0", GameObject.Find("Score_Value").guiText.text);
	}
}

public class StageFinishScreenTests : ScreenTest
{
	[Fact]
	public void NextStageMovesCameraAndCharacterThenPlaysTheNextStage()
	{
		Play(1);
		Vector3 cam = Camera.main.transform.position, ch = At("Charachter");
		// Stage 1 ends with the stage finish screen and 50 coins, and confetti is up by 0.3 s.
		Win("StageFinishScreen");
		Assert.Equal(50, Coins);
		Host.Run(0.3f);
		Assert.True(Has("Confetti(Clone)"));
		Scenes.Tap("NextStage");
		Assert.Equal(2, Pref("SideViewStage"));
		// NextStage saves stage 2 and sets STAGE_TRANSITION. Within 2 s the camera moves 5 units
		// forward and the character 2.5, and then Level3_1 runs.
		Assert.Equal(STAGE_TRANSITION, Status());
		Host.Run(2f);
		Assert.True(Vector3.Distance(cam + Vector3.forward * 5f, Camera.main.transform.position) < 1e-3f);
		Assert.True(Vector3.Distance(ch + Vector3.forward * 2.5f, At("Charachter")) < 1e-3f);
		Started("Level3_1(Clone)");
	}

	[Fact]
	public void NextStageInFirstPersonViewKeepsTheCameraAndPlaysTheNextStage()
	{
		// Scene 1 is rebuilt with the loader in first-person view, which reads the stage from
		// FPSViewStage; Play's own save goes under the side-view key.
		Host.RegisterScene(1, () => { Scenes.Classic(); GameObject.Find("LevelManager").GetComponent<ChallengesLoader>().isSideView = false; });
		PlayerPrefs.SetInt("FPSViewStage", 1);		// the loader's key in this view
		Play(1);
		Vector3 cam = Camera.main.transform.position;
		Win("StageFinishScreen");
		Host.Run(0.3f);
		Scenes.Tap("NextStage");
		Host.Run(2f);
		Assert.Equal(cam, Camera.main.transform.position);
		Started("Level3_1(Clone)");
	}

	[Fact]
	public void NextStageInStandardModeReloadsTheScene()
	{
		Play(1, 2);
		var pad = UnityEngine.Object.FindObjectOfType<JoystickControlsManager>();
		// The thumb is pulled to 40 px below its top limit and released while the mouse is held on
		// the aim point, which fires the arrow.
		pad.PullTab(pad._maxPixelInset_Y - 40f);
		Host.Step();
		Vector2 p = Scenes.AimPoint(At("Apple"), Scenes.MaxSpeed);
		Host.MouseDown(p.x, p.y);
		Host.Step();
		pad.OnReleaseSpeedThumb();
		Host.MouseUp(p.x, p.y);
		Until("StageFinishScreen");
		Scenes.Tap("NextStage");
		// Standard mode saves the next stage under FPSViewStage, and Level3_1 runs within 1 s.
		Assert.Equal(2, Pref("FPSViewStage"));
		Host.Run(1f);
		Started("Level3_1(Clone)");
	}
}

public class ResetScreenTests : ScreenTest
{
	[Fact]
	public void YesClearsProgressAndReplaysFromTheStart()
	{
		Play(1);
		Win("StageFinishScreen");
		Scenes.Tap("ResetGame");
		Host.Run(0.5f);
		Scenes.Tap("Yes");
		// Yes clears the saved stage, best and stage score, and then the game replays from
		// Level1_1.
		Assert.Equal(new[] { 0, 0, 0 }, new[] { Pref("SideViewStage"), Pref("SideViewBest"), Pref("SideStageScore") });
		Host.Run(1f);
		Started("Level1_1(Clone)");
	}

	[Fact]
	public void NoReturnsToTheScreenItCameFrom()
	{
		Play();
		Esc();
		Host.Run(0.5f);
		Scenes.Tap("ResetGame");
		Host.Run(0.5f);
		Scenes.Tap("No");
		// No shows the pause screen that opened the reset screen.
		Assert.Equal("Pause Screen", Scenes.ShownName());
	}

	[Fact]
	public void YesClearsTheRunningScore()
	{
		Play();
		Win();
		Host.Run(0.5f);
		Scenes.Tap("ResetGame");
		Host.Run(0.5f);
		Scenes.Tap("Yes");
		Host.Run(1f);
		// A score won before the reset shows as 0 afterwards.
		Assert.Equal("0", GameObject.Find("Score_Value").guiText.text);
	}
}

public class ShopScreenTests : ScreenTest
{
	[Fact]
	public void PacksUnpaidKeepCoinsAndBackReturns()
	{
		Play();
		Win();
		Host.Run(0.5f);
		Scenes.Tap("Coins_+");
		Host.Run(0.6f);
		// The shop shows the 50 coins from the win. Each pack tap sends a consumable request with
		// its own id, 2, 3 and 4, and without a reply the coins stay at 50.
		Assert.Equal("50", Screen<ShopScreen>()._totalCoinsText.text);
		foreach (string p in new[] { "Button_500Coins", "Button_1200Coins", "Button_3000Coins" }) Scenes.Tap(p);
		Assert.Equal(new[] { "2", "3", "4" }, ExternalInterfaceHandler.Instance.Requests.Where(r => r.Type == R.InAppConsumable).Select(r => r.Data));
		Scenes.Tap("Button_Back");
		Host.Step();
		// Back returns to a copy of the complete screen, named with _Clone.
		Assert.Equal("LevelCompleteScreen_Clone", Scenes.ShownName());
		Assert.Equal(50, Coins);
	}

	[Fact]
	public void EscapeReturnsOnlyAfterTwoSeconds()
	{
		Play();
		Win();
		Host.Run(0.5f);
		Scenes.Tap("Coins_+");
		Esc();
		// Escape right after opening is ignored; after 2 s it returns to the complete screen copy.
		Assert.Equal("ShopScreen", Scenes.ShownName());
		Host.Run(2f);
		Esc();
		Assert.Equal("LevelCompleteScreen_Clone", Scenes.ShownName());
	}
}
