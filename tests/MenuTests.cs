/*
 * Tests the main menu, the remove-ads purchase, the static ad helpers and the store catalogue
 * through GameTest helpers. Open loads a scene and returns its script, Ads records each ad or
 * analytics call in order, and PlayerPrefs carries flags from one menu opening to the next.
 * Results are read from that log, opened URLs, loaded scene names and stored preferences.
 */
using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MainMenuOpensWithMusicAdsAndReturnFlags()
	{
		MainMenuScript menu = Open<MainMenuScript>("MainMenu");
		GameObject music = Find("Music");
		// Assert.True on a GameObject uses Unity's implicit bool conversion, which is false for a
		// missing or destroyed object.
		Assert.True(music);
		Assert.Equal(new[] { "showAdmobBanner", "LogScreen Showing Main Menu" }, Ads);
		Assert.True(menu.removeAdsButton.activeSelf);

		// With both flags set, the next opening shows an interstitial, sets MM_Ad_Call to 1 and
		// clears ChartBoastPart, while RMAds hides the remove-ads button.
		PlayerPrefs.SetInt("RMAds", 1);
		PlayerPrefs.SetInt("ChartBoastPart", 1);
		menu = Open<MainMenuScript>("MainMenu");
		// Reopening keeps the same Music object instead of making a second one.
		Assert.Same(music, Find("Music"));
		Assert.Contains("ShowAd 1", Ads);
		Assert.False(menu.removeAdsButton.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("MM_Ad_Call"));
		Assert.Equal(0, PlayerPrefs.GetInt("ChartBoastPart"));

		// Without ChartBoastPart, MM_Ad_Call stays at 1; once the flag is set again it goes from 1
		// back to 0, so it alternates.
		Open<MainMenuScript>("MainMenu");
		Assert.Equal(1, PlayerPrefs.GetInt("MM_Ad_Call"));
		PlayerPrefs.SetInt("ChartBoastPart", 1);
		Open<MainMenuScript>("MainMenu");
		Assert.Equal(0, PlayerPrefs.GetInt("MM_Ad_Call"));
	}

	[Fact]
	public void MainMenuButtonsLeaveOpenPagesAndAskToExit()
	{
		MainMenuScript menu = Open<MainMenuScript>("MainMenu");
		menu.inviteFreinds();
		Assert.Equal("mailto:support@example.com?subject=Hello%20I%20am%20playing%20this%20amazing%20new%20game.%20Come%20and%20join%20me"
			+ "&body=Please%20Type%20Your%20Feedback%20Below", Application.openedURL);
		menu.MoreButton_OnClickListener();
		Assert.Equal(EvnotorAds.Instance.MoreFunURL(), Application.openedURL);
		// Escape during a 0.02 s frame records the exit ad and asks the native exit dialog through
		// the Android bridge.
		Engine.Frame(0.02f, KeyCode.Escape);
		Assert.Equal("ShowAd 0", Ads.Last());
		Assert.Contains("Android bridge: com.pelderix.evnotorgssutils.Utills.showExitDialog", Debug.messages);
		menu.BusButton_OnClickListener();
		Assert.Equal("BusSelectionScene", Application.loadedLevelName);
		Open<MainMenuScript>("MainMenu").Play_OnClickListener();
		Assert.Equal("BusSelectionScene", Application.loadedLevelName);
		Assert.Equal(2, menu.audio.plays);
	}

	[Fact]
	public void RemoveAdsPurchaseUnpaidChangesNothingAndSuccessRemovesAds()
	{
		MainMenuScript menu = Open<MainMenuScript>("MainMenu");
		// Tapping the button alone doesn't finish a purchase, so nothing changes until
		// PurchaseSuccessful runs.
		menu.RemoveAdsButton();
		Assert.Equal(0, PlayerPrefs.GetInt("RMAds"));
		Assert.True(menu.removeAdsButton.activeSelf);

		menu.PurchaseSuccessful("com.vg.offroadtouristlimodriver.removeads");
		Assert.Equal(1, PlayerPrefs.GetInt("RMAds"));
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
		Assert.False(menu.removeAdsButton.activeSelf);
		// The log is cleared first, so the check covers only this reopening.
		Ads.Clear();
		Open<MainMenuScript>("MainMenu");
		Assert.DoesNotContain(Ads, call => call.StartsWith("ShowAd") || call == "showAdmobBanner");
	}

	[Fact]
	public void AdHelpersRefuseAdsOnceRemovedAndSwallowAnalyticsFaults()
	{
		// After removeAds, showAd and showBanner record nothing, but hiding the banner, the
		// rewarded video and the exit ad still record calls: seven entries in all.
		EvnotorPELDERIXUtills.showAd(2);
		EvnotorPELDERIXUtills.showBanner();
		EvnotorPELDERIXUtills.removeAds();
		EvnotorPELDERIXUtills.showAd(3);
		EvnotorPELDERIXUtills.showBanner();
		EvnotorPELDERIXUtills.hideBanner();
		EvnotorPELDERIXUtills.showRewardedVideo();
		EvnotorPELDERIXUtills.showExitAd();
		Assert.Equal(new[] { "ShowAd 2", "showAdmobBanner", "hideAllAds", "HideBanner", "hideAdmobBanner", "ShowAd 4", "ShowAd 0" }, Ads);

		// Spaces in the subject are encoded as %20.
		EvnotorPELDERIXUtills.SendEmail("Bug report");
		Assert.Equal("mailto:support@example.com?subject=Bug%20report&body=Please%20Type%20Your%20Feedback%20Below", Application.openedURL);

		EvnotorPELDERIXUtills.logScreen("Shop");
		// Skip(7) passes over the seven entries recorded above.
		Assert.Equal(new[] { "LogScreen Shop", "LogEvent Shop UserDid Seen" }, Ads.Skip(7));
		EvnotorAds.Firebase firebase = EvnotorAds.Instance.firebase;
		// With firebase null, logScreen still logs the screen and throws nothing; finally restores
		// the shared instance for later tests.
		EvnotorAds.Instance.firebase = null;
		try {
			EvnotorPELDERIXUtills.logScreen("Garage");
		} finally {
			EvnotorAds.Instance.firebase = firebase;
		}
		Assert.Equal("LogScreen Garage", Ads.Last());
	}

	[Fact]
	public void StoreCatalogueHasOneGoodPerSku()
	{
		Open<MainMenuScript>("MainMenu");
		// The consumable SKU inserted at index 0 gives four goods, so the catalogue held three
		// SKUs before.
		PELDERIXInAppPurchases.instance.SKUS.Insert(0, new SKU { ID = "coins", productType = SKU.ProductType.ConsumableProduct });
		EvnotorStore store = Engine.Find<EvnotorStore>();
		VirtualGood[] goods = store.GetGoods();

		Assert.Equal(4, goods.Length);
		SingleUseVG coins = Assert.IsType<SingleUseVG>(goods[0]);
		// The name comes from the index, the description is empty, the ID serves as item and
		// product id, and the price is 1.0.
		Assert.Equal(new object[] { "name0", "", "coins", "coins", 1.0 },
			new object[] { coins.name, coins.description, coins.itemId, coins.purchaseType.productId, coins.purchaseType.price });
		LifetimeVG removeAds = Assert.IsType<LifetimeVG>(goods[1]);
		Assert.Equal("com.vg.offroadtouristlimodriver.removeads", removeAds.itemId);
		Assert.All(goods.Skip(1), good => Assert.IsType<LifetimeVG>(good));
		Assert.Empty(store.GetCurrencies());
		Assert.Empty(store.GetCurrencyPacks());
		Assert.Empty(store.GetCategories());
		Assert.Equal(1, store.GetVersion());
	}
}
