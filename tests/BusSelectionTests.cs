/*
 * Drives the bus selection screen through its public handlers and checks saved preferences, screen
 * objects and where the bus strip sits. Each test opens the scene with one 0.02 s frame and then
 * advances time with Run, which plays out the linear iTween moves.
 */
using UnityEngine;
using Xunit;

public class BusSelectionTests : GameTest
{
	[Fact]
	public void BrowsingUnlocksByXpIgnoresClicksDuringTheMoveAndSavesOnlyUnlockedBuses()
	{
		// With 2,500 XP, buses 1 and 2 are expected to be unlocked and bus 3 locked, and the label
		// shows a thousands separator.
		PlayerPrefs.SetInt("XP", 2500);
		BusSelectionScript screen = Open<BusSelectionScript>("BusSelectionScene");
		Assert.Equal("2,500", screen.XPText.text);
		Assert.Equal(new[] { 1, 1, 0 }, new[] { PlayerPrefs.GetInt("Bus1"), PlayerPrefs.GetInt("Bus2"), PlayerPrefs.GetInt("Bus3") });
		Assert.False(screen.leftButton.activeSelf);

		// The second click comes while the first move is running and must be ignored, so the
		// result is one step of -155 over 0.8 s. Halfway, at 0.4 s, the strip is at -77.5, and
		// only bus 2 gets selected.
		screen.RightNavButton_OnClick();
		screen.RightNavButton_OnClick();
		Run(0.4f);
		Assert.Equal(-77.5f, screen.buses.transform.position.x, 1);
		Run(0.4f);
		Assert.Equal(-155f, screen.buses.transform.position.x, 1);
		Assert.True(screen.leftButton.activeSelf);
		Assert.False(screen.lockedImg.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("Selected Bus"));

		screen.RightNavButton_OnClick();
		Run(0.8f);
		Assert.True(screen.lockedImg.activeSelf);
		Assert.Equal("You need 5,000XP to unlock this Bus", screen.costText.text);
		Assert.Equal(2, PlayerPrefs.GetInt("Selected Bus"));

		// Two more steps reach bus 5, where the right arrow hides. One step back lands on bus 4 at
		// 3 × -155 = -465.
		screen.RightNavButton_OnClick();
		Run(0.8f);
		screen.RightNavButton_OnClick();
		Run(0.8f);
		Assert.False(screen.rightButton.activeSelf);
		screen.LeftNavButton_OnClick();
		Run(0.8f);
		Assert.True(screen.rightButton.activeSelf);
		Assert.Equal(-465f, screen.buses.transform.position.x, 1);
		Assert.Equal(214.2547f, screen.buses.transform.GetChild(3).localEulerAngles.y, 3);
	}

	[Fact]
	public void OpeningHonoursTheSavedBusAndAnOwnedThirdBus()
	{
		// A saved and owned bus 5 opens at the last place, 4 × -155 = -620, with only the left
		// arrow and with no lock or unlock-all button.
		PlayerPrefs.SetInt("Selected Bus", 5);
		PlayerPrefs.SetInt("Bus5", 1);
		PlayerPrefs.SetInt("Bus3", 1);
		BusSelectionScript screen = Open<BusSelectionScript>("BusSelectionScene");
		Assert.False(screen.rightButton.activeSelf);
		Assert.True(screen.leftButton.activeSelf);
		Assert.False(screen.unlockAllButton.activeSelf);
		Assert.False(screen.lockedImg.activeSelf);
		Run(0.8f);
		Assert.Equal(-620f, screen.buses.transform.position.x, 1);
	}

	[Fact]
	public void RewardsAddXpAndShowIt()
	{
		BusSelectionScript screen = Open<BusSelectionScript>("BusSelectionScene");
		// The rewarded video request is logged, but XP grows only on the shown callback: 0 + 300 =
		// 300, and the incentive then adds 100 for 400.
		screen.watch_video();
		Assert.Equal("ShowAd 4", Ads[Ads.Count - 1]);
		Assert.Equal(0, PlayerPrefs.GetInt("XP"));
		screen.onRewardedVideoAdShown();
		Assert.Equal("300", screen.XPText.text);
		screen.incentivizeUsers();
		Assert.Equal("400", screen.XPText.text);
		Assert.Equal(400, PlayerPrefs.GetInt("XP"));
	}

	[Fact]
	public void UnlockAllBusesUnpaidChangesNothingAndSuccessUnlocksEveryBus()
	{
		BusSelectionScript screen = Open<BusSelectionScript>("BusSelectionScene");
		screen.RightNavButton_OnClick();
		// Before payment the button changes nothing. After the success callback, buses 1 to 5 are
		// owned and bus 2, the one on screen, becomes the selection.
		screen.UnlockAllBusClick();
		Assert.Equal(0, PlayerPrefs.GetInt("Bus2"));
		Assert.True(screen.lockedImg.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Selected Bus"));

		screen.PurchaseSuccessful("com.vg.offroadtouristlimodriver.unlock_all");
		for (int i = 1; i <= 5; i++)
			Assert.Equal(1, PlayerPrefs.GetInt("Bus" + i));
		Assert.False(screen.lockedImg.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("Selected Bus"));
	}

	[Fact]
	public void NextGoesToLevelsAndBackToTheMainMenu()
	{
		// Each call needs a freshly opened screen, because the first call leaves the scene.
		Open<BusSelectionScript>("BusSelectionScene").NextButton();
		Assert.Equal("LevelSelectionScroll", Application.loadedLevelName);
		Open<BusSelectionScript>("BusSelectionScene").BackButtonClick();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("ChartBoastPart"));
	}
}
