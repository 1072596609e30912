using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The level side of the shop and ads: ad buttons, skip, inter-level ads, the look on the eggs and
/// the pause slider's shop buttons. Levels are reached from the menu through the selector.
/// </summary>
public class AdTests : GameTest
{
	[Fact]
	public void LevelMenuAdButtonPaysOnlyForAFinishedAd()
	{
		ToMenu();
		PlayLevel(4);
		Run("click butAds");
		// A Finished ad pays 1000; the Skipped and Failed clicks after it leave the balance at
		// 1000.
		Assert.Equal(1000, Coins);
		Advertisement.result = ShowResult.Skipped;
		Run("click butAds");
		Advertisement.result = ShowResult.Failed;
		Run("click butAds");
		Assert.Equal(1000, Coins);
		NoErrors();
	}

	[Fact]
	public void CompleteSliderAdButtonPaysOnlyForAFinishedAd()
	{
		ToMenu();
		PlayLevel(2);
		Win();
		Run("click butAdsComplete");
		Assert.Equal(1000, Coins);
		Advertisement.result = ShowResult.Skipped;
		Run("click butAdsComplete");
		Assert.Equal(1000, Coins);
		NoErrors();
	}

	[Fact]
	public void SkipByAFinishedAdWinsTheLevelShownClosedButPlayable()
	{
		ToMenu();
		PlayLevel(4);
		Run("click butSkip", "frames 60");
		Assert.True(Find<ClassSliderCompleteLevel>().isStopedInCenterWas);
		Assert.True(ClassLevelMenu.m_Instance.isWasUnityAd);
		Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + 4));
		Assert.Equal(1, PlayerPrefs.GetInt(ClassAchi.PREFS_UNLOCKED + ClassAchievements.SKIP_LEVEL));
		// The skip pays nothing, so the balance stays 0 although the level counts as passed.
		Assert.Equal(0, Coins);
		Run("click butNext", "frames 60");
		// Level 4 is marked closed on its icon, yet the next click still opens it.
		Assert.True(Find("level4").transform.Find("picClose").gameObject.activeSelf);
		Run("click level4", "frames 60");
		Assert.Equal("Level4", Scene);
		NoErrors();
	}

	[Fact]
	public void SkipDoesNothingWithoutAFinishedAdButWinsAtOnceInKidsMode()
	{
		ToMenu();
		PlayLevel(4);
		// With no ready ad and then with a Skipped ad, neither click wins the level.
		Advertisement.ready = false;
		Run("click butSkip", "frames 60");
		Advertisement.ready = true;
		Advertisement.result = ShowResult.Skipped;
		Run("click butSkip", "frames 60");
		Assert.Null(Find<ClassSliderCompleteLevel>());
		Assert.Equal(0, PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + 4));

		ClassFlags.IsKids = true;
		Printed();
		Run("click butSkip", "frames 60");
		// Kids mode wins at once, without showing any Unity ad.
		Assert.DoesNotContain("Unity Ads", Printed());
		Assert.NotNull(Find<ClassSliderCompleteLevel>());
		Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + 4));
		NoErrors();
	}

	[Fact]
	public void InterLevelAdShowsAtTheThirdLevelEnd()
	{
		ToMenu();
		PlayLevel(2);
		Win();
		Run("click butReset", "frames 60");
		Win();
		// After two level ends there is no interstitial; the third end shows the level unit's
		// AdMob ad.
		Assert.DoesNotContain("LEVEL_INTERSTITIAL", Printed());
		Run("click butReset", "frames 60");
		Win();
		Assert.Contains("AdMob interstitial: YOUR_ADMOB_LEVEL_INTERSTITIAL_UNIT_ID shown", Printed());
		NoErrors();
	}

	/// <summary>One more level end at that level: the ad that follows it, if any.</summary>
	private string AdAfter(int level)
	{
		Printed();
		ClassPreloader.AddCountInterLevelHappened(1);
		// Adding one to the inter-level count makes this one more level end; the label comes from
		// the line InterstitialAd.Show prints ("AdMob interstitial") or from Advertisement.Show
		// with a placement starting "video".
		ClassPreloader.showAdMobeAfterLevel(level, null, true);
		string p = Printed();
		return p.Contains("AdMob interstitial") ? "AdMob" : p.Contains("Unity Ads: video") ? "Unity" : "-";
	}

	[Fact]
	public void InterLevelAdRules()
	{
		ToMenu();
		PlayLevel(2);
		// None at level 1 even when due; every third end, every second from level 8; the second ad is Unity's.
		int[] levels = { 1, 1, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
		// Traced: the third end falls at level 1 and is held back, so the ad comes at the fourth
		// end (level 2); then three ends later at level 5 (Unity, the second ad), at level 8, and
		// at level 10, only two ends on.
		Assert.Equal("- - - AdMob - - Unity - - AdMob - AdMob", string.Join(" ", levels.Select(AdAfter)));
		// Due again, but not after a level skipped by an ad, in kids mode, or once ads are removed.
		ClassLevelMenu.m_Instance.isWasUnityAd = true;
		// The due ad stays held while the flag is set, even over two ends.
		Assert.Equal("- -", AdAfter(12) + " " + AdAfter(12));
		ClassLevelMenu.m_Instance.isWasUnityAd = false;
		ClassFlags.IsKids = true;
		Assert.Equal("-", AdAfter(12));
		ClassFlags.IsKids = false;
		PlayerPrefs.SetInt(ClassIconSliderRemoveads.NAME_REMOVEADS + ClassIconSliderRemoveads.IS_BUY, 1);
		Assert.Equal("-", AdAfter(12));
		PlayerPrefs.SetInt(ClassIconSliderRemoveads.NAME_REMOVEADS + ClassIconSliderRemoveads.IS_BUY, 0);
		// With every block lifted, the held ad shows at the next end.
		Assert.Equal("AdMob", AdAfter(12));
		NoErrors();
	}

	[Fact]
	public void MenuAdNotYetShownIsReloadedAtEveryThirdLevelEnd()
	{
		// The menu interstitial cannot load during these 700 frames, so it is still unloaded when
		// the level starts.
		InterstitialAd.available = false;
		Run("frames 700");
		Assert.Equal("Menu", Scene);
		InterstitialAd.available = true;
		PlayLevel(2);
		Win();
		// Loading now works, but the first win does not reload it; the reload comes at the later
		// level end.
		Assert.False(ClassPreloader.InterstitialInMenu.IsLoaded());
		Run("click butNext", "frames 120");
		PlayLevel(3);
		Win();
		Assert.True(ClassPreloader.InterstitialInMenu.IsLoaded());
		NoErrors();
	}

	/// <summary>Each egg's look parts: the body's frame and whether the hat shows.</summary>
	private static void AssertEggsWear(int firstFrame, bool hat)
	{
		foreach (Egg egg in Egg.ArrEggsObjClass)
		{
			Animator telo = egg.transform.Find("eggTelo").GetComponent<Animator>();
			// The body's frame number is taken from the Animator time at 60 per second: for
			// firstFrame 26 and an egg with wardrobe number 2, the time must be about 26/60, which
			// gives round(26)+1 = 27 = 26+2-1.
			Assert.Equal(firstFrame + egg.numID_ForWardRobe - 1, Mathf.RoundToInt(telo.CurrentTime * 60) + 1);
			Assert.Equal(hat, egg.transform.Find("eggShapka").gameObject.activeSelf);
		}
	}

	[Fact]
	public void ChosenLookChangesTheEggsInTheNextLevel()
	{
		ToMenu();
		PlayLevel(2);
		AssertEggsWear(26, false);
		ClassCoins.Instance.setCoins(1000);
		Run("click butPause", "frames 60", "click butWardrobe", "frames 60", "click iconWardrobe3", "frames 60", "click butOk", "frames 60");
		Assert.Equal(ClassIconSliderWardrobe.WINTER, PlayerPrefs.GetString(ClassIconSliderWardrobe.NAME_WARDROBE));
		Run("click butMenu", "frames 60");
		PlayLevel(2);
		// The winter look moves the body's frames to start at 36 and shows the hat.
		AssertEggsWear(36, true);
		NoErrors();
	}

	[Fact]
	public void PauseShowsTheBalanceAndItsShopButtonOpensTheCoinsTab()
	{
		ToMenu();
		PlayLevel(2);
		ClassCoins.Instance.setCoins(700);
		Run("click butPause", "frames 60");
		Assert.Equal("700 coins", Find("coinsCounter").transform.Find("textCoins").GetComponent<Text>().text);
		Run("click butShop", "frames 60");
		Assert.Equal("Shop", Scene);
		Assert.Equal(ClassShopScroll.COINTS, ClassShopScroll.ShopScroll.nameOpenMode);
		Assert.NotNull(Find("iconCoints1"));
		// The pause remembers level 2 as the level the shop was opened from.
		Assert.Equal(2, ClassSliderPause.NumLevelIfWardrobeFromGame);
		NoErrors();
	}
}
