/*
 * Plays the level scenes through their scripts and checks the outcomes: starting scenery, timers
 * and clocks, failure by leaving the road, falling or damage, reaching the stand, controls, pause,
 * the complete and fail dialogs, rating, and small visual effects. Tests open Level 1 or
 * Endless_Level, send trigger messages to the bus by hand and step frames with Run, whose step
 * size sets how finely a deadline is pinned down. Show opens the level, switches on the dialog
 * that holds the wanted script and runs one frame, so the dialog's start-up code has run before
 * the checks.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
	static GameObject Bus { get { return Find("Bus"); } }

	static Collider ColliderOf(string name) { return Find(name).GetComponent<Collider>(); }

	/// <summary>
	/// The script is found while its dialog is still inactive, since Show switches the dialog on
	/// only afterwards.
	/// </summary>
	static GameObject Dialog<T>() where T : Component { return Engine.Find<T>().gameObject; }

	/// <summary>Opens "Level 1" at that level and shows the dialog that holds the script.</summary>
	static T Show<T>(int level) where T : Component
	{
		PlayerPrefs.SetInt("Selected Level", level);
		Open<GamePlayScript>("Level 1");
		Dialog<T>().SetActive(true);
		Engine.Frame(0.02f);
		return Engine.Find<T>();
	}

	[Fact]
	public void LevelStartsWithTheChosenBusSpawnSceneryAndObjective()
	{
		// Selected Level 3 is logged as Level 4, matching the Level 4 Complete log that the
		// complete dialog writes for level 3 further down.
		PlayerPrefs.SetInt("Selected Bus", 2);
		PlayerPrefs.SetInt("Selected Level", 3);
		GamePlayScript play = Open<GamePlayScript>("Level 1");
		Assert.True(Find("Texture 2") && !Find("Texture 1") && Find("Level Object 3"));
		Assert.Equal("(300, 40, 0)", Bus.transform.position.ToString());
		Assert.Equal(90f, Bus.transform.eulerAngles.y);
		Assert.Equal("Pick up the tourist and drop them to the hill top", play.objText.text);
		Assert.True(Find("Environment 1") && !Find("Environment 2") && Find("Destination 3"));
		Assert.Equal("Night Sky", RenderSettings.skybox.name);
		Assert.Equal(new Color(0.3f, 0.3f, 0.3f, 0.3f), RenderSettings.ambientLight);
		Assert.Equal(Color.blue, Engine.Find<Light>().color);
		Assert.Equal(new[] { "showAdmobBanner", "LogScreen Level 4" }, Ads);
	}

	[Fact]
	public void SceneryFollowsEachLevelAndTheEndlessSceneKeepsItsPlaces()
	{
		// Levels 2 and 4 share Environment 2 but each has its own destination, and level 4 leaves
		// the light at its default colour.
		PlayerPrefs.SetInt("Selected Level", 2);
		Open<GamePlayScript>("Level 1");
		Assert.True(!Find("Environment 1") && Find("Environment 2") && Find("Destination 2"));
		Assert.Equal("Evening Sky", RenderSettings.skybox.name);
		Assert.Equal(Color.gray, Engine.Find<Light>().color);

		PlayerPrefs.SetInt("Selected Level", 4);
		Open<GamePlayScript>("Level 1");
		Assert.True(Find("Environment 2") && Find("Destination 4") && !Find("Destination 2"));
		Assert.Equal(default(Color), Engine.Find<Light>().color);

		// With no saved level, the endless scene keeps the bus at the origin, loads no texture or
		// environment and saves no level.
		PlayerPrefs.DeleteAll();
		Open<GamePlayScript>("Endless_Level");
		Assert.Equal(Vector3.zero, Bus.transform.position);
		Assert.False(Find("Texture 1") || Find("Environment 2"));
		Assert.Equal(0, PlayerPrefs.GetInt("Selected Level"));
	}

	[Fact]
	public void LevelTimerCountsDownAndEndsTheGame()
	{
		PlayerPrefs.SetInt("Selected Level", 10);
		// The readings fit a 280 s limit: after the first 0.02 s frame, 279.98 s shows as 4:39.
		// After 278 more seconds, 1.98 s shows as 0:01, and one more second brings the game over
		// dialog.
		TimerScript timer = Open<TimerScript>("Level 1");
		Assert.Equal("4:39", timer.timerText.text);
		Run(278f, 1f);
		Assert.Equal("0:01", timer.timerText.text);
		Assert.False(timer.gameOverDialog.activeSelf);
		Run(1f, 1f);
		Assert.True(timer.gameOverDialog.activeSelf);
	}

	static TimeChecking Clock(int level)
	{
		PlayerPrefs.SetInt("Selected Level", level);
		// The text, an inactive game-over object, the controls and the arrow are all wired before
		// Awake.
		return Put<TimeChecking>(clock => {
			clock.time = clock.gameObject.AddComponent<Text>();
			clock.gameover = Scenes.Make("Game Over", null, false);
			clock.control = Scenes.Make("Control");
			clock.Arrow = Scenes.Make("Arrow");
		});
	}

	[Fact]
	public void LevelClockBorrowsMinutesAndEndsTheGameAtZero()
	{
		// Level 2 counts two minutes, with the seconds running down from 60. The text reads 1:60
		// at the start, 1:01 after 59 s, 0:60 rather than 1:00 after 60 s, and 0:09 after 111 s.
		// Game over comes at 120 s and also hides the controls and the arrow.
		TimeChecking clock = Clock(2);
		Assert.Equal("1:60", clock.time.text);
		Run(59f, 1f);
		Assert.Equal("1:01", clock.time.text);
		Run(1f, 1f);
		Assert.Equal("0:60", clock.time.text);
		Run(51f, 1f);
		Assert.Equal("0:09", clock.time.text);
		Assert.False(clock.gameover.activeSelf);
		Run(9f, 1f);
		Assert.True(clock.gameover.activeSelf);
		Assert.False(clock.control.activeSelf || clock.Arrow.activeSelf);

		// Level 1 ends after 60 s, and the text still reads 0:60 at game over.
		clock = Clock(1);
		Run(60f, 1f);
		Assert.True(clock.gameover.activeSelf);
		Assert.Equal("0:60", clock.time.text);
	}

	[Fact]
	public void LeavingTheRoadEndsTheGameUnlessTheBusComesBack()
	{
		Open<GamePlayScript>("Level 1");
		// Coming back onto the road within a second cancels the failure, as the three quiet
		// seconds that follow show.
		Bus.SendMessage("OnTriggerExit", ColliderOf("Road"));
		Run(1f);
		Bus.SendMessage("OnTriggerEnter", ColliderOf("Road"));
		Run(3f);
		GameObject gameOver = Dialog<GameFailScript>();
		Assert.False(gameOver.activeSelf);

		// A second exit fails the level after more than 2.5 s off the road and by 2.6 s, that is,
		// between the 25th and 26th frames of 0.1 s. Failing hides the controls and the pause
		// button and makes the bus kinematic.
		Bus.SendMessage("OnTriggerExit", ColliderOf("Road"));
		Run(2.5f);
		Assert.False(gameOver.activeSelf);
		Run(0.1f);
		Assert.True(gameOver.activeSelf);
		Assert.False(Find("Controls") || Find("Pause Button"));
		Assert.True(Bus.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void FallenBusEndsTheGameOnlyWhenStillBelowThirty()
	{
		Open<GamePlayScript>("Level 1");
		GameObject gameOver = Dialog<GameFailScript>();
		// At y 20 and still moving, six seconds pass without failure, and the missing
		// IncrementHeight receiver is logged along the way.
		Bus.transform.position = new Vector3(0f, 20f, 0f);
		Bus.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 2f);
		Run(6f, 0.5f);
		Assert.False(gameOver.activeSelf);
		Assert.Contains("Error: SendMessage IncrementHeight has no receiver!", Debug.messages);

		// Once the bus stops, failure comes after more than 5 s and by 5.5 s, checked in 0.5 s
		// steps.
		Bus.GetComponent<Rigidbody>().velocity = Vector3.zero;
		Run(5f, 0.5f);
		Assert.False(gameOver.activeSelf);
		Run(0.5f, 0.5f);
		Assert.True(gameOver.activeSelf);
	}

	[Fact]
	public void DamageGrowsTheBarAndFreezesTheBusAtFull()
	{
		Open<GamePlayScript>("Level 1");
		PlayerHealthScript health = Engine.Find<PlayerHealthScript>();
		GameObject bus = Bus;
		// Each hit adds 0.05 to the bar's x scale, so 19 hits give 0.95 and the twentieth fills
		// the bar, switching the bus off and freezing its body. The fail dialog follows between
		// 3.9 and 4.1 s later.
		for (int i = 0; i < 19; i++)
			health.ReduceHealth();
		Assert.Equal(0.95f, health.healthBar.localScale.x, 4);
		Assert.True(bus.activeSelf);
		health.ReduceHealth();
		Assert.Equal(1f, health.healthBar.localScale.x);
		Assert.False(bus.activeSelf);
		Assert.True(bus.GetComponent<Rigidbody>().isKinematic);
		Run(3.9f);
		Assert.False(health.gameOverDialog.activeSelf);
		Run(0.2f);
		Assert.True(health.gameOverDialog.activeSelf);
	}

	[Fact]
	public void ReachingTheLastStandTargetTurnsTheCameraOnAndParksTheBus()
	{
		Open<GamePlayScript>("Level 1");
		GameObject stand = Find("Bus Stand");
		// A target with a collider is added under the stand. Entering it once, after the road,
		// changes nothing for a frame.
		Scenes.Make("Stand Target", stand).AddComponent<Collider>();
		Bus.SendMessage("OnTriggerEnter", ColliderOf("Road"));
		Bus.SendMessage("OnTriggerEnter", ColliderOf("Stand Target"));
		Engine.Frame(0.02f);
		Assert.Equal(1, stand.transform.childCount);
		Assert.False(Find("Animated Camera"));

		// The second entry starts the animated camera and moves the bus to (500, 40, 800), and by
		// the next frame the target is removed.
		Bus.SendMessage("OnTriggerEnter", ColliderOf("Stand Target"));
		Assert.True(Find("Animated Camera"));
		Assert.Equal("(500, 40, 800)", Bus.transform.position.ToString());
		Engine.Frame(0.02f);
		Assert.False(Find("Stand Target"));
	}

	[Fact]
	public void ShiftSwapsTheControlsAndPauseFreezesAndLeaves()
	{
		Open<GamePlayScript>("Level 1");
		ControlShiftScript shift = Engine.Find<ControlShiftScript>();
		Assert.False(shift.Buttons.activeSelf);
		// Each shift swaps which of Buttons and Steering is shown and gives the shift button's
		// image the matching sprite.
		shift.shift();
		Assert.True(shift.Buttons.activeSelf && !shift.Steering.activeSelf);
		Assert.Same(shift.sbuttons, shift.sbutton.image.overrideSprite);
		shift.shift();
		Assert.True(!shift.Buttons.activeSelf && shift.Steering.activeSelf);
		Assert.Same(shift.ssteering, shift.sbutton.image.overrideSprite);

		PauseScript pause = Engine.Find<PauseScript>();
		// Pausing sets the time scale to 0.000001 rather than 0 and hides the controls and the
		// pause button.
		pause.PauseButtonClick();
		Assert.Equal(0.000001f, Time.timeScale);
		Assert.True(pause.gameObject.activeSelf);
		Assert.False(Find("Controls") || Find("Pause Button"));
		// Escape pressed while paused adds another "ShowAd 3" entry, making two.
		Engine.Frame(0.02f, KeyCode.Escape);
		Assert.Equal(2, Ads.Count(a => a == "ShowAd 3"));
		pause.ResumeButtonClick();
		Assert.True(Find("Controls") && Find("Pause Button") && !pause.gameObject.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(3, pause.transform.root.audio.plays);

		// Restart reloads the level, so a new pause script exists after a frame. In Endless_Level
		// it reloads that scene and saves endlessUnlock.
		pause.RestartButtonClick();
		Engine.Frame(0.02f);
		Assert.NotSame(pause, Engine.Find<PauseScript>());
		Assert.Equal("Level 1", Application.loadedLevelName);
		Application.LoadLevel("Endless_Level");
		Engine.Frame(0.02f);
		Engine.Find<PauseScript>().RestartButtonClick();
		Assert.Equal("Endless_Level", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("endlessUnlock"));
		// Main menu goes through Loading with MainMenu queued and sets the key checked below to 1.
		Engine.Find<PauseScript>().MainMenuButtonClick();
		Assert.Equal(new[] { "Loading", "MainMenu" }, new[] { Application.loadedLevelName, GameConstants.sceneToLoad });
		Assert.Equal(1, PlayerPrefs.GetInt("ChartBoastPart"));
	}

	[Fact]
	public void LevelCompleteRewardsUnlocksTheNextLevelAndGoesOn()
	{
		PlayerPrefs.SetInt("Levels Unlocked", 3);
		// Completing level 3, the newest unlocked level, raises the count to 4, shows 1,000 XP and
		// the level's objective, freezes time at 0.000001 and opens the rate-us dialog. The
		// missing ResetValues receiver is logged.
		GameCompleteScript complete = Show<GameCompleteScript>(3);
		Assert.All(complete.Items, item => Assert.False(item.activeSelf));
		Assert.Equal(new[] { "showAdmobBanner", "ShowAd 2", "LogScreen Level 4 Complete" }, Ads.Skip(Ads.Count - 3));
		Assert.Equal(4, PlayerPrefs.GetInt("Levels Unlocked"));
		Assert.Equal("1,000", complete.xpText.text);
		Assert.Equal("Pick up the tourist and drop them to the hill top", complete.objText.text);
		Assert.Equal(0.000001f, Time.timeScale);
		Assert.True(complete.rateUsDialog.activeSelf);
		Assert.Contains("Error: SendMessage ResetValues has no receiver!", Debug.messages);

		// Next selects level 4, queues Level 1 behind Loading and restores normal time.
		complete.NextButtonClick();
		Assert.Equal(4, PlayerPrefs.GetInt("Selected Level"));
		Assert.Equal(new[] { "Loading", "Level 1" }, new[] { Application.loadedLevelName, GameConstants.sceneToLoad });
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void LevelCompleteUnlocksOnlyFromTheNewestLevelAndEndsAfterLevelTen()
	{
		PlayerPrefs.SetInt("Levels Unlocked", 5);
		// Completing level 2 with five levels unlocked leaves the count at 5, and the rate-us
		// dialog stays hidden.
		GameCompleteScript complete = Show<GameCompleteScript>(2);
		Assert.Equal(5, PlayerPrefs.GetInt("Levels Unlocked"));
		Assert.False(complete.rateUsDialog.activeSelf);
		complete.RestartButtonClick();
		Engine.Frame(0.02f);
		Assert.NotSame(complete, Engine.Find<GameCompleteScript>());

		PlayerPrefs.SetInt("Levels Unlocked", 10);
		// At level 10 the count stays at 10. The XP from the level 2 and level 10 completions
		// totals 2000, and Next opens the level list while keeping level 10 selected.
		complete = Show<GameCompleteScript>(10);
		Assert.Equal(10, PlayerPrefs.GetInt("Levels Unlocked"));
		Assert.Equal(2000, PlayerPrefs.GetInt("XP"));
		complete.NextButtonClick();
		Engine.Frame(0.02f);
		Assert.Equal("LevelSelectionScroll", Application.loadedLevelName);
		Assert.Equal(10, PlayerPrefs.GetInt("Selected Level"));

		Show<GameCompleteScript>(1).MainMenuButtonClick();
		Assert.Equal(new[] { "Loading", "MainMenu" }, new[] { Application.loadedLevelName, GameConstants.sceneToLoad });
	}

	[Fact]
	public void LevelFailedShowsTheObjectiveAndLeavesOrRestarts()
	{
		// The fail dialog shows level 2's objective and slows time to 0.00001, a different factor
		// from the complete dialog's. Restarting and leaving both restore a time scale of 1.
		GameFailScript fail = Show<GameFailScript>(2);
		Assert.Equal("Pick up Tourists and Drop them to the check post", fail.objText.text);
		Assert.Equal("ShowAd 2", Ads[Ads.Count - 2]);
		Assert.Equal(0.00001f, Time.timeScale);
		fail.RestartButtonClick();
		Assert.Equal(1f, Time.timeScale);
		Engine.Frame(0.02f);
		Assert.Equal("Level 1", Application.loadedLevelName);
		Show<GameFailScript>(2).MainMenuButtonClick();
		Assert.Equal(new[] { "Loading", "MainMenu" }, new[] { Application.loadedLevelName, GameConstants.sceneToLoad });
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void RateUsSavesTheChoiceAndOpensTheStoreOrMailOnAndroid()
	{
		RateusScript rate = Show<GameCompleteScript>(3).rateUsDialog.GetComponent<RateusScript>();
		Engine.Frame(0.02f);
		// Outside Android, liking only saves rateus as 1 and closes the dialog; no link is opened.
		rate.likeItButton_OnClickListener();
		Assert.Equal(1, PlayerPrefs.GetInt("rateus"));
		Assert.Null(Application.openedURL);
		Assert.False(rate.gameObject.activeSelf);

		// On Android, liking opens the address given by the ad service's RateUsURL, and the bug
		// button reaches the Android email bridge, as the log shows. Both not now and bug reset
		// rateus to 0.
		Application.platform = RuntimePlatform.Android;
		rate.likeItButton_OnClickListener();
		Assert.Equal(EvnotorAds.Instance.RateUsURL(), Application.openedURL);
		Assert.Equal("LogScreen Like It Button Click", Ads.Last());
		rate.notNowButton_OnClickListener();
		Assert.Equal(0, PlayerPrefs.GetInt("rateus"));
		rate.gameObject.SetActive(true);
		PlayerPrefs.SetInt("rateus", 1);
		rate.bugButton_OnClickListener();
		Assert.Equal(0, PlayerPrefs.GetInt("rateus"));
		Assert.Contains("Android bridge: com.oas.emailcompose.EmailActivity.instance", Debug.messages);
		Assert.False(rate.gameObject.activeSelf);
		Assert.Equal(4, rate.transform.root.audio.plays);
	}

	[Fact]
	public void UnlockPopUpsHideOrOpenTheirScreens()
	{
		NewBusUnlockedPopUp bus = Put<NewBusUnlockedPopUp>(p => p.newBusPopUp = Scenes.Make("Bus Pop-up"));
		// Later only hides its pop-up, while the other button opens the matching screen.
		bus.LaterFunction();
		Assert.False(bus.newBusPopUp.activeSelf);
		bus.GetFunction();
		Assert.Equal("BusSelectionScene", Application.loadedLevelName);
		NewLevelUnlockedPopUp level = Put<NewLevelUnlockedPopUp>(p => p.newLevelsPopUp = Scenes.Make("Level Pop-up"));
		level.LaterFunction();
		Assert.False(level.newLevelsPopUp.activeSelf);
		level.PlayFunction();
		Assert.Equal("LevelSelectionScroll", Application.loadedLevelName);
	}

	[Fact]
	public void LevelVisualsAnimate()
	{
		Open<GamePlayScript>("Level 1");
		TextAnimation typing = Engine.Find<TextAnimation>();
		// One frame in, the typing effect shows the first letter. After 1.5 s the whole
		// 13-character line is shown and the typing sound has played 13 times.
		Assert.Equal("D", typing.MyText.text);
		Assert.Equal(0.1f, typing.audio.volume);
		Run(1.5f);
		Assert.Equal("Drive safely!", typing.MyText.text);
		Assert.Equal(13, typing.audio.plays);
		// The stand, the map camera and the parking meter are checked after about 1.5 s of
		// animation.
		Assert.Equal(76f, Find("Bus Stand").transform.localEulerAngles.y, 2);
		Assert.Equal(30f, Find("Map Camera").transform.localEulerAngles.z);
		Assert.Equal(0f, Find("Parking Meter").GetComponent<Image>().fillAmount);
		Assert.Same(Find("Time Background"), Engine.Find<TimeEnable_Disable>().timeBg);

		CanvasAnimation slide = Engine.Find<CanvasAnimation>();
		Animator animator = slide.GetComponent<Animator>();
		// The slide starts in its out state; playAnimationIn flips both flags and swaps which of
		// comeIn and comeOut is shown.
		Assert.True(animator.GetBool("out") && !animator.GetBool("in") && slide.comeIn.activeSelf && !slide.comeOut.activeSelf);
		slide.playAnimationIn();
		Assert.True(animator.GetBool("in") && !animator.GetBool("out") && slide.comeOut.activeSelf && !slide.comeIn.activeSelf);
		// With Tutorial at 4, switching the object off and on again keeps the in state.
		PlayerPrefs.SetInt("Tutorial", 4);
		slide.gameObject.SetActive(false);
		slide.gameObject.SetActive(true);
		Assert.True(animator.GetBool("in"));
	}

	[Fact]
	public void PassengerFacesItsTargetThenTargetOne()
	{
		// At level 6 the passenger turns from 0 to face 270° within 1.1 s, and stop 6 appears by
		// then. The drop trigger logs the name of the colliding object.
		PlayerPrefs.SetInt("Selected Level", 6);
		Open<GamePlayScript>("Level 1");
		Transform passenger = Find("Passenger").transform;
		Assert.Equal(new Vector3(0f, 0f, 0f), passenger.localEulerAngles);
		Assert.False(Find("Passenger Stop 6"));
		Run(1.1f);
		Assert.Equal(270f, passenger.localEulerAngles.y, 2);
		Assert.True(Find("Passenger Stop 6"));
		Find("Passenger Drop").SendMessage("OnTriggerEnter", Bus.GetComponent<Collider>());
		Assert.Equal("collided with : Bus", Debug.messages.Last());
	}
}
