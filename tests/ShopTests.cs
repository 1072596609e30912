/*
 * Tests of the shop's coins tab, wardrobe and ad removal. They drive the store stubs from the
 * test: a purchase fails unless PayNextPurchase was called before it, and the rewarded ad follows
 * Advertisement.result and Advertisement.ready. Dialog reads the text of whatever yes/no dialog is
 * open. Coins reads the saved total, so each check sees what the shop stored.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
	private static string Dialog { get { return Find("textMain").GetComponent<Text>().text; } }

	[Fact]
	public void CoinsTabConnectsThenAddsAPackOnlyWhenThePurchaseIsPaid()
	{
		ToMenu();
		Run("click butShop", "frames 60", "click butTabCoints", "frames 2");
		string printed = Printed();
		// The connection test is logged before the purchaser reports it has connected.
		Assert.True(printed.IndexOf("ClassSliderCoints testConnected") < printed.IndexOf("ClassSliderCoints purchaserHasConnected"));
		Assert.NotNull(Find("iconCoints3"));
		Assert.Null(Find("textConnecting"));
		Run("click iconCoints2", "frames 10");
		// An unpaid purchase shows "processing..." and then closes with the failure sound and no
		// coins.
		Assert.Equal("processing...", Dialog);
		Run("frames 120");
		Assert.Null(Find("sliderYesNo(Clone)"));
		Assert.Equal("purchFalse", Find<ClassSliderCoints>().audioSours.clip.name);
		Assert.Equal(0, Coins);
		// Only the next purchase is paid, and pack 2 adds 20000.
		UnityPurchasing.PayNextPurchase();
		Run("click iconCoints2", "frames 120");
		Assert.Equal(20000, Coins);
		Assert.Equal("20000 coins", Find("coinsCounter").transform.Find("textCoins").GetComponent<Text>().text);
		NoErrors();
	}

	[Fact]
	public void WardrobeSendsToCoinsWhenShortThenBuysChoosesAndTheMenuBadgeHides()
	{
		ToMenu();
		Assert.NotNull(Find("exclamation"));
		Run("click butWardrobe", "frames 60", "click iconWardrobe3", "frames 60");
		// With no coins, item 3 asks for money, and Ok switches the shop to the coins tab.
		Assert.Equal("Not enough\n money.", Dialog);
		Run("click butOk", "frames 60");
		Assert.Equal(ClassShopScroll.COINTS, ClassShopScroll.ShopScroll.nameOpenMode);
		Assert.NotNull(Find("iconCoints1"));

		// 1500 coins leave 500 after the purchase, so item 3 costs 1000.
		ClassCoins.Instance.setCoins(1500);
		Run("click butTabWardrobe", "click iconWardrobe3", "frames 60");
		Assert.Equal("Confirm you\npurchase.", Dialog);
		Run("click butOk", "frames 60");
		Assert.Equal(500, Coins);
		Assert.Equal(ClassIconSliderWardrobe.WINTER, PlayerPrefs.GetString(ClassIconSliderWardrobe.NAME_WARDROBE));
		Transform look = Find("iconWardrobe3").transform;
		Assert.True(look.Find("picGalIconWardrobe").gameObject.activeSelf);
		Assert.False(look.Find("imagePrice").gameObject.activeSelf);
		Assert.False(Find("iconWardrobe1").transform.Find("picGalIconWardrobe").gameObject.activeSelf);
		// The purchase also unlocks the wardrobe achievement.
		Assert.Equal(1, PlayerPrefs.GetInt(ClassAchi.PREFS_UNLOCKED + ClassAchievements.USE_WARDROBE));

		// Owned now: choosing it again takes nothing and asks nothing.
		Run("click iconWardrobe1", "click iconWardrobe3", "frames 60");
		Assert.Null(Find("sliderYesNo(Clone)"));
		Assert.Equal(500, Coins);

		Run("click butMenu", "frames 60");
		Assert.Equal("Menu", Scene);
		// The menu's badge is gone once a wardrobe item is owned.
		Assert.Null(Find("exclamation"));
		NoErrors();
	}

	[Fact]
	public void AdRemovalTicksOnlyWhenPaidAndIsRestored()
	{
		ToMenu();
		Run("click butShop", "frames 60");
		// Locked while the store was connecting, opened once it was.
		ClassIconSliderRemoveads icon = Find<ClassIconSliderRemoveads>();
		Assert.True(icon.butFon.interactable);
		Assert.Equal(1f, icon.imageNoAds.GetComponent<Image>().color.a);
		Run("click iconRemoveAds", "frames 120");
		// Without payment nothing is bought, and no tick appears on the icon.
		Assert.Equal(0, ClassIconSliderRemoveads.GetIsRemoveAdsWasBuy());
		Assert.Null(Find("picGalIconWardrobe"));

		UnityPurchasing.PayNextPurchase();
		Run("click iconRemoveAds", "frames 120");
		Assert.Equal(1, ClassIconSliderRemoveads.GetIsRemoveAdsWasBuy());
		Assert.NotNull(Find("picGalIconWardrobe"));

		// As on a new install: the saved purchase is gone until the store restores it.
		PlayerPrefs.SetInt(ClassIconSliderRemoveads.NAME_REMOVEADS + ClassIconSliderRemoveads.IS_BUY, 0);
		Run("click butMenu", "frames 60", "click butShop", "frames 60");
		Assert.Null(Find("picGalIconWardrobe"));
		// Restore brings back the purchase without paying again.
		Run("click butRestorePurchases", "frames 120");
		Assert.Equal(1, ClassIconSliderRemoveads.GetIsRemoveAdsWasBuy());
		Assert.NotNull(Find("picGalIconWardrobe"));
		NoErrors();
	}

	[Fact]
	public void SavedAdRemovalKeepsTheMenuAdOffAndIsNotSoldAgain()
	{
		// Saved before the menu loads, so no menu interstitial is printed and tapping the icon
		// opens no dialog.
		PlayerPrefs.SetInt(ClassIconSliderRemoveads.NAME_REMOVEADS + ClassIconSliderRemoveads.IS_BUY, 1);
		ToMenu();
		Run("click butShop", "frames 60", "click iconRemoveAds", "frames 60");
		Assert.DoesNotContain("AdMob interstitial", Printed());
		Assert.NotNull(Find("picGalIconWardrobe"));
		Assert.Null(Find("sliderYesNo(Clone)"));
	}

	[Fact]
	public void AdButtonInTheShopPaysAThousandCoinsThroughTheAdScene()
	{
		ToMenu();
		// The ad button goes through a separate ad scene and returns to the coins tab with 1000
		// coins.
		Run("click butShop", "frames 60", "click butTabCoints", "click butAdsCoins", "frames 80");
		Assert.Contains("Scene UnityAds", Printed());
		Assert.Equal("Shop", Scene);
		Assert.Equal(ClassShopScroll.COINTS, ClassShopScroll.ShopScroll.nameOpenMode);
		Assert.Equal(1000, Coins);
		NoErrors();
	}

	[Fact]
	public void SkippedOrMissingAdsPayNothingAndGoBack()
	{
		ToMenu();
		Run("click butShop", "frames 60", "click butTabCoints");
		Advertisement.result = ShowResult.Skipped;
		Run("click butAdsCoins", "frames 80");
		Assert.Equal("Shop", Scene);
		Assert.Equal(0, Coins);

		// The ad is gone by the time the ad scene starts: straight back.
		Advertisement.result = ShowResult.Finished;
		Run("click butAdsCoins");
		// Readiness is dropped after the click but before any frame runs, so the ad scene finds no
		// ad at its start and returns with nothing paid.
		Advertisement.ready = false;
		Run("frames 80");
		Assert.Equal("Shop", Scene);
		Assert.Equal(0, Coins);
		Assert.Contains("2 ClassStartUnityAdsFromGame ShowRewardedAd", Printed());

		// With no ad ready the button cannot be pressed.
		Run("click butAdsCoins");
		Assert.Contains("butAdsCoins cannot be clicked now", Printed());
		NoErrors();
	}

	[Fact]
	public void DraggingScrollsTheOpenTabUnlessLockedAndTheReleasedIconIsNotBought()
	{
		ToMenu();
		ClassCoins.Instance.setCoins(5000);
		// With coins enough to buy, a click on an icon right after a drag opens no confirmation.
		Run("click butWardrobe", "frames 60", "drag 3 0 0 0 10");
		Transform tab = Find("sliderWardrobe").transform;
		Assert.Equal(-3f, tab.localPosition.x, 2);
		Run("click iconWardrobe4", "frames 40");
		Assert.Null(Find("sliderYesNo(Clone)"));

		Run("drag 0 0 -20 0 10");
		// A long drag stops the tab at 6 − 15 = -9 rather than following the whole drag.
		Assert.Equal(6f - 15f, tab.localPosition.x, 2);

		Run("frames 1", "click iconWardrobe4", "frames 40");
		Assert.NotNull(Find("sliderYesNo(Clone)"));
		// With the confirmation open, dragging leaves the tab where it was.
		Run("drag 0 0 5 0 10");
		Assert.Equal(6f - 15f, tab.localPosition.x, 2);
		NoErrors();
	}
}
