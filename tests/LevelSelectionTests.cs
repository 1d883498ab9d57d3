/*
 * Exercises the level list, the second level menu, the progress markers, the loading screen and
 * the objective screen, checking what each shows, saves in preferences and loads next. Scene tests
 * open a scene and step frames. The smaller scripts are built with Put, whose wiring sets their
 * public fields by reflection before Awake runs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests : GameTest
{
	/// <summary>
	/// Reads whether the first child of each of the panel's first ten entries is active, which
	/// these tests treat as that entry's lock.
	/// </summary>
	static bool[] Locks(string panel)
	{
		Transform levels = Find(panel).transform;
		return Enumerable.Range(0, 10).Select(i => levels.GetChild(i).GetChild(0).gameObject.activeSelf).ToArray();
	}

	/// <summary>
	/// These are the lock states expected with three levels unlocked: only the second and third
	/// entries have their lock hidden.
	/// </summary>
	static readonly bool[] FirstThreeOpen = { true, false, false, true, true, true, true, true, true, true };

	[Fact]
	public void OpeningHidesUnlockedLocksAndTheEndlessLockAtFourLevels()
	{
		PlayerPrefs.SetInt("Levels Unlocked", 3);
		LevelSelectionScript screen = Open<LevelSelectionScript>("LevelSelectionScroll");
		Assert.Equal(FirstThreeOpen, Locks("Levels"));
		Assert.True(screen.endlessLevelLockedObject.activeSelf);
		Assert.Equal("LogScreen Level Selection Scene", Ads.Last());
		// Raising the count to four hides the endless lock on the very next frame, without
		// reopening the scene.
		PlayerPrefs.SetInt("Levels Unlocked", 4);
		Engine.Frame(0.02f);
		Assert.False(screen.endlessLevelLockedObject.activeSelf);

		PlayerPrefs.SetInt("Levels Unlocked", 1);
		// With UnlockAll saved, reopening raises Levels Unlocked to 10 and hides both the
		// unlock-all button and the endless lock.
		PlayerPrefs.SetInt("UnlockAll", 1);
		screen = Open<LevelSelectionScript>("LevelSelectionScroll");
		Assert.False(screen.UnlockAll.activeSelf);
		Assert.False(screen.endlessLevelLockedObject.activeSelf);
		Assert.Equal(10, PlayerPrefs.GetInt("Levels Unlocked"));
		screen.LevelButtonClick(10);
		Assert.Equal(280, PlayerPrefs.GetInt("Level Time"));
	}

	[Fact]
	public void PanelsOpenTheirLevelsAndBackClosesThemBeforeLeaving()
	{
		// The challenging panel reads its own count, stored under the "Levels Unlocked2" key.
		PlayerPrefs.SetInt("Levels Unlocked2", 3);
		LevelSelectionScript screen = Open<LevelSelectionScript>("LevelSelectionScroll");
		screen.AllLevels();
		Assert.True(screen.allLevelsObject.activeSelf);
		Assert.False(screen.LevelsObject.activeSelf || screen.ChallengingLevels.activeSelf || screen.endlessLevelObject.activeSelf);
		// Back first closes an open panel and restores the main list. The endless lock stays shown
		// because no normal level is unlocked.
		screen.BackButtonClick();
		Assert.False(screen.allLevelsObject.activeSelf);
		Assert.True(screen.LevelsObject.activeSelf && screen.endlessLevelObject.activeSelf && screen.endlessLevelLockedObject.activeSelf);

		screen.ChallengingLevelsClick();
		Assert.True(screen.allLevelsObject2.activeSelf);
		Assert.Equal(FirstThreeOpen, Locks("Levels2"));
		// UnlockAll is saved between two back presses, and the next press picks it up by hiding
		// the endless lock. Only a back press with no panel open leaves for the main menu.
		PlayerPrefs.SetInt("UnlockAll", 1);
		screen.BackButtonClick();
		Assert.False(screen.allLevelsObject2.activeSelf);
		Assert.False(screen.endlessLevelLockedObject.activeSelf);
		Assert.Equal("LevelSelectionScroll", Application.loadedLevelName);
		screen.BackButtonClick();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void PickingALevelStoresItsDataAndGoesThroughLoading()
	{
		Open<MainMenuScript>("MainMenu");
		PlayerPrefs.SetInt("Levels Unlocked", 5);
		LevelSelectionScript screen = Open<LevelSelectionScript>("LevelSelectionScroll");
		// Level 6 lies beyond the five unlocked levels, so nothing is saved and the scene stays.
		screen.LevelButtonClick(6);
		Assert.Equal("LevelSelectionScroll", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("Selected Level"));

		screen.LevelButtonClick(5);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal(new[] { 5, 1, 1, 380 }, new[] { "Selected Level", "Bus Stops Count", "Passengers Count", "Level Time" }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.Equal("Pick up tourists and Drop them to the check post", PlayerPrefs.GetString("Objective"));
		// The Music object still exists while Loading is shown and is gone once Loading's next
		// frame has moved on to Level 1.
		Assert.True(Find("Music"));
		Engine.Frame(0.02f);
		Assert.Equal("Level 1", Application.loadedLevelName);
		Assert.False(Find("Music"));
	}

	[Fact]
	public void EndlessDialogOpensClosesAndStartsEndlessMode()
	{
		LevelSelectionScript screen = Open<LevelSelectionScript>("LevelSelectionScroll");
		screen.endlessDialougDisplay();
		Assert.True(screen.endlessDialoug.activeSelf);
		screen.endlessDialougDisplayOK();
		Assert.False(screen.endlessDialoug.activeSelf);
		screen.endlessLevel();
		Assert.Equal("Endless_Level", Application.loadedLevelName);
	}

	[Fact]
	public void UnlockAllLevelsUnpaidChangesNothingAndSuccessUnlocksAndRemovesAds()
	{
		LevelSelectionScript screen = Open<LevelSelectionScript>("LevelSelectionScroll");
		screen.UnlockAllLevelsButton();
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockAll"));
		Assert.True(screen.UnlockAll.activeSelf);

		// The remove-ads product sets only the two ad keys and keeps the scene, so the same script
		// instance is still found.
		screen.PurchaseSuccessful("com.vg.offroadtouristlimodriver.removeads");
		Assert.Equal(new[] { 0, 1, 1 }, new[] { "UnlockAll", "RMAds", "RemoveAds" }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.Same(screen, Engine.Find<LevelSelectionScript>());

		screen.PurchaseSuccessful("com.vg.touristbusoffroad.unlockall");
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockAll"));
		// The unlock-all product reloads the scene. One frame later a new script instance runs the
		// screen and all ten levels count as unlocked.
		Engine.Frame(0.02f);
		Assert.NotSame(screen, Engine.Find<LevelSelectionScript>());
		Assert.Equal(10, PlayerPrefs.GetInt("Levels Unlocked"));
	}

	static Button[] LevelMenuButtons(LevelSelection2 menu)
	{
		// Reads the public fields btn2 to btn10 by reflection; Range(2, 9) yields the nine indices
		// 2 to 10.
		return Enumerable.Range(2, 9).Select(i => (Button)typeof(LevelSelection2).GetField("btn" + i).GetValue(menu)).ToArray();
	}

	static LevelSelection2 LevelMenu()
	{
		// The nine buttons are made as children and set into their fields before Awake, as a scene
		// would hold them.
		return Put<LevelSelection2>(menu => {
			for (int i = 2; i <= 10; i++)
				typeof(LevelSelection2).GetField("btn" + i).SetValue(menu, Scenes.Make("Level " + i, menu.gameObject).AddComponent<Button>());
		});
	}

	[Fact]
	public void SecondLevelMenuOpensButtonsFromTheLevelKeysAndKeepsTheFurthest()
	{
		// Only Level2 and Level4 are saved, yet btn2 to btn4 are all enabled: the furthest saved
		// key decides, not each key on its own.
		PlayerPrefs.SetInt("Level2", 1);
		PlayerPrefs.SetInt("Level4", 1);
		LevelSelection2 menu = LevelMenu();
		Assert.Equal(new[] { true, true, true, false, false, false, false, false, false }, LevelMenuButtons(menu).Select(b => b.interactable));

		for (int i = 1; i <= 10; i++)
			PlayerPrefs.SetInt("Level" + i, 1);
		// Clicking level 3 clears the Level keys below 3, stores the level's data and queues Level
		// 1 behind the Loading scene.
		menu.Level3Click();
		Assert.Equal(Enumerable.Range(1, 10).Select(i => i < 3 ? 0 : 1), Enumerable.Range(1, 10).Select(i => PlayerPrefs.GetInt("Level" + i)));
		Assert.Equal(new[] { 3, 2, 4, 320 }, new[] { "Selected Level", "Bus Stops Count", "Passengers Count", "Level Time" }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.Equal("Level 1", GameConstants.sceneToLoad);
		Assert.Equal("Loading", Application.loadedLevelName);

		PlayerPrefs.SetInt("UnlockAll", 1);
		// A freshly built menu with UnlockAll saved enables all nine buttons.
		Assert.All(LevelMenuButtons(LevelMenu()), b => Assert.True(b.interactable));
	}

	[Fact]
	public void ProgressMarkersShowOnlyWhenLevelsPanelIsTwo()
	{
		PlayerPrefs.SetInt("Level3", 1);
		GameObject[] marks = Objects("Lev_", 10);
		System.Action<LevelsManage> wire = manage => {
			for (int i = 1; i <= 10; i++)
				typeof(LevelsManage).GetField("Lev_" + i).SetValue(manage, marks[i - 1]);
		};
		marks[1].SetActive(true);
		// With levelsPanel at 0, every marker is left active.
		Put(wire);
		Assert.All(marks, m => Assert.True(m.activeSelf));
		LevelSelectionScript.levelsPanel = 2;
		// With levelsPanel at 2, only Lev_1 and the marker of the saved Level key stay on. Level3
		// gives markers 1 and 3, and Level7 gives markers 1 and 7.
		Put(wire);
		Assert.Equal(new[] { true, false, true, false, false, false, false, false, false, false }, marks.Select(m => m.activeSelf));
		PlayerPrefs.SetInt("Level3", 0);
		PlayerPrefs.SetInt("Level7", 1);
		Put(wire);
		Assert.Equal(new[] { true, false, false, false, false, false, true, false, false, false }, marks.Select(m => m.activeSelf));
	}

	[Fact]
	public void LoadingLoadsTheSceneToLoad()
	{
		GameConstants.sceneToLoad = "BusSelectionScene";
		// The Loading scene moves on within the single frame that Open runs, so the bus selection
		// script is already there.
		Open<LoadingScript>("Loading");
		Assert.Equal("BusSelectionScene", Application.loadedLevelName);
		Assert.NotNull(Engine.Find<BusSelectionScript>());
	}

	[Fact]
	public void ObjectiveScreenShowsTheLevelsDialogAndStartsTheLevelScene()
	{
		PlayerPrefs.SetInt("Selected Level", 3);
		GameObject dialogs = Scenes.Make("Dialogs");
		GameObject[] dialog = Objects("Dialog ", 10, dialogs);
		// The dialogs' parent and the Objective Text object exist before Awake, and the test later
		// reads the text back by name.
		ObjectiveScript screen = Put<ObjectiveScript>(s => {
			s.objectiveDialogs = dialogs.transform;
			Scenes.Make("Objective Text", s.gameObject).AddComponent<Text>();
		});
		Assert.Equal("Kill 4 Hunters", Find("Objective Text").GetComponent<Text>().text);
		Assert.Equal("Kill 4 Hunters", PlayerPrefs.GetString("Objective"));
		Assert.Equal(new[] { 4, 0 }, new[] { PlayerPrefs.GetInt("Bus Stops Count"), PlayerPrefs.GetInt("Passengers Count") });
		// Level 3 shows only the third dialog, at index 2, and saves four stops and no passengers.
		Assert.Equal(Enumerable.Range(0, 10).Select(i => i == 2), dialog.Select(d => d.activeSelf));

		screen.StartButtonClick();
		// Start queues the scene named after the level, Level3, behind Loading.
		Assert.Equal("Level3", GameConstants.sceneToLoad);
		Assert.Equal("Loading", Application.loadedLevelName);
		screen.BackButtonClick();
		Assert.Equal("LevelSelectionScroll", Application.loadedLevelName);
	}
}
