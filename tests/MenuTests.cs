/*
 * Tests of the preloader and the main menu. Start-up begins in the GameTest constructor, so a test
 * that needs a different start changes a stub or a pref before running any frames: no ad ready, a
 * saved egg count, a muted sound. Results are read from scene objects, from prefs and from lines
 * that the stubs print, which Printed returns and then clears.
 */
using System.Linq;
using System.Text.RegularExpressions;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Looks up the music object by name on each use, so it follows the music into each new scene.
	/// </summary>
	private static AudioSource Music { get { return Find("ClassMusic").GetComponent<AudioSource>(); } }

	[Fact]
	public void StartUpFadesToTheMenuOnceTheAdIsLoaded()
	{
		ToMenu();
		Run("frames 300");
		string printed = Printed();
		Assert.Contains("Play Games platform active", printed);
		Assert.Contains("ClassPreloader Ads isLoaded true n=0", printed);
		// Exactly one menu interstitial is shown across the 450 frames since start-up.
		Assert.Single(Regex.Matches(printed, "AdMob interstitial: YOUR_ADMOB_MENU_INTERSTITIAL_UNIT_ID shown"));
		NoErrors();
	}

	[Fact]
	public void StartUpWithoutAnAdGivesUpAfterTwelveTries()
	{
		// Made unavailable before any frame runs, so the preloader never finds an ad loaded.
		InterstitialAd.available = false;
		Run("frames 550");
		Assert.Equal("Preloader", Scene);
		Run("frames 150");
		Assert.Equal("Menu", Scene);
		// The last try is logged with n = 11; counting from 0, that is twelve tries before the
		// menu opens anyway.
		Assert.Contains("n = 11", Printed());
		Assert.DoesNotContain("AdMob interstitial", Printed());
	}

	[Fact]
	public void MenuShowsTheCountSignsInPlaysMusicAndDropsItsPanelsIn()
	{
		PlayerPrefs.SetInt(Egg.COUNT_BROKEN_EGGS, 7);
		while (Scene != "Menu") Run("frames 1");
		// Two frames into the menu the title is still above the screen and the buttons below it;
		// by 250 frames they have dropped to 3 and -3.5.
		Run("frames 2");
		Assert.True(Find("nameMenu").transform.position.y > 5);
		Assert.True(Find("panelButtons").transform.position.y < -5);
		Run("frames 250");
		Assert.Equal("7", Find("textSmashEggs").GetComponent<UnityEngine.UI.Text>().text);
		Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.NumCurrentLevel));
		Assert.True(Social.localUser.authenticated);
		Assert.Equal(3f, Find("nameMenu").transform.position.y, 3);
		Assert.Equal(-3.5f, Find("panelButtons").transform.position.y, 3);
		Assert.Equal("musMenu", Music.clip.name);
		Assert.True(Music.isPlaying);
		NoErrors();
	}

	[Fact]
	public void MenuButtonsOpenThePopUpsScreensAndScenes()
	{
		ToMenu();
		// The four clicks run with no frames between them, so each button responds on its own
		// click.
		Run("click butSettings", "click butSocial", "click butAchievements", "click butLeaderboard");
		Assert.NotNull(Find("sliderSettings(Clone)"));
		Assert.NotNull(Find("sliderSocial(Clone)"));
		string printed = Printed();
		Assert.Contains("Achievements screen", printed);
		Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID", printed);
		Run("click butWardrobe", "frames 60");
		Assert.Equal("Shop", Scene);
		Assert.Equal(ClassShopScroll.WARDROBE, PlayerPrefs.GetString(ClassShopScroll.PREFS_NAME_OPEN));
		NoErrors();
	}

	[Fact]
	public void LoginSignsInAPlayerWhoIsNotSignedIn()
	{
		ToMenu();
		// A fresh local platform replaces the one signed in at start-up. The Printed call drops
		// earlier output, so the check below sees only what the login printed.
		Social.Active = new UnityEngine.SocialPlatforms.LocalPlatform();
		Printed();
		Run("click butLogin");
		Assert.True(Social.localUser.authenticated);
		Assert.Contains("Authenticated ok", Printed());
	}

	[Fact]
	public void PlayFadesToTheSelector()
	{
		ToMenu();
		Run("click butPlay", "frames 60");
		Assert.Equal("Selector", Scene);
	}

	[Fact]
	public void MusicToggleStopsAndRestartsTheMusicAndStaysOffInLaterScenes()
	{
		ToMenu();
		Run("frames 100", "click butSettings", "frames 60", "click butMusic");
		Assert.False(Music.isPlaying);
		Run("click butMusic");
		Assert.True(Music.isPlaying);
		// The third music click leaves the music off. Sound is muted as well before moving to the
		// credits and back.
		Run("click butMusic", "click butSound", "click butCredits", "frames 60");
		Assert.Equal("Credits", Scene);
		Run("click butMenu", "frames 200");
		Assert.Equal("Menu", Scene);
		// Music stays off in the menu loaded later, and the settings button then shows its closed
		// picture.
		Assert.False(Music.isPlaying);
		Assert.Equal(1, ClassButSound.IsMuteSound);
		Run("click butSettings", "frames 60");
		Assert.True(Find("butMusic").GetComponent<ClassButMusic>().picClose.activeSelf);
		NoErrors();
	}

	[Fact]
	public void SoundOffSilencesTheButtons()
	{
		// Set before the menu loads, so the buttons start muted and a click plays no sound.
		PlayerPrefs.SetInt(ClassButSound.PREFS_MUTE_SOUND, 1);
		ToMenu();
		Run("click butSocial");
		Assert.False(Find("CanvasMainMenu").GetComponent<ClassCanvasMainMenu>().audioSoursClick.isPlaying);
	}

	[Fact]
	public void SettingsShowTheVersionAndTheirHiddenTaps()
	{
		ToMenu();
		Run("click butSettings", "frames 60");
		Assert.Equal("v" + ClassFlags.version, Find("textVer").GetComponent<UnityEngine.UI.Text>().text);
		Assert.Equal("b" + ClassFlags.build, Find("build").GetComponent<UnityEngine.UI.Text>().text);
		// Ten taps on one corner reveal the clear-progress button, and ten on another turn debug
		// on and save it. Neither opens a level.
		for (int i = 0; i < 10; i++) Run("click corner4");
		Run("click butClear", "frames 60");
		Assert.NotNull(Find("sliderClearProgress(Clone)"));
		for (int i = 0; i < 10; i++) Run("click corner3");
		Assert.True(ClassFlags.IsShowDebug);
		Assert.Equal(1, PlayerPrefs.GetInt(ClassSliderSettings.SHOW_DEBUG));
		Assert.Equal(0, PlayerPrefs.GetInt(ClassIconLevel.OpenLevel + 5));
		NoErrors();
	}

	[Fact]
	public void TappingAllFourCornersOpensTheLevels()
	{
		ToMenu();
		// Tapping the four corners in order opens and passes levels up to 100 and closes the
		// settings.
		Run("click butSettings", "frames 60", "click corner1", "click corner2", "click corner3", "click corner4", "frames 60");
		Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.OpenLevel + 100));
		Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + 100));
		Assert.Null(Find("sliderSettings(Clone)"));
	}

	[Fact]
	public void ClearProgressOkLeavesOnlyLevelOneAndItsCloseKeepsThem()
	{
		ToMenu();
		Run("click butSettings", "frames 60", "click corner1", "click corner2", "click corner3", "click corner4", "frames 60");
		Run("click butSettings", "frames 60");
		for (int i = 0; i < 10; i++) Run("click corner4");
		// Close on the clear-progress dialog keeps the passed levels. Ok then leaves level 1 open
		// and level 2 locked in the selector.
		Run("click butClear", "frames 60", "click butClose", "frames 60");
		Assert.Null(Find("sliderClearProgress(Clone)"));
		Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + 5));
		Run("click butClear", "frames 60", "click butOk", "frames 100", "click butClose", "frames 60", "click butPlay", "frames 40");
		Assert.Equal("Selector", Scene);
		Assert.True(Find("level1").transform.Find("butOpen").gameObject.activeSelf);
		Assert.True(Find("level2").transform.Find("picClose").gameObject.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + 5));
		NoErrors();
	}

	[Fact]
	public void SocialLinksOpenTheirAddressesAndCloseResumes()
	{
		ToMenu();
		Run("click butSocial", "frames 60");
		// The social pop-up stops time until it is closed.
		Assert.Equal(0f, Time.timeScale);
		Run("click butFacebook", "click butTwitter", "click butRenvivan", "click butRate");
		// The four links are checked in click order from the OpenURL lines printed.
		string[] opened = Regex.Matches(Printed(), "OpenURL (.*)").Select(m => m.Groups[1].Value.Trim()).ToArray();
		Assert.Equal(new[] { "https://m.facebook.com/RenvivanGames/", "https://mobile.twitter.com/RenvivanGames/", "http://renvivan.com/", "https://play.google.com/store/apps/details?id=com.renvivan.dws" }, opened);
		Run("click butClose", "frames 60");
		Assert.Null(Find("sliderSocial(Clone)"));
		Assert.Equal(1f, Time.timeScale);
	}
}
