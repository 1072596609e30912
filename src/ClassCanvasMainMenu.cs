/*
 * Controls the main menu. Awake publishes the instance through the static MainMenu and initialises
 * the sound and music buttons. Start then signs in to the social platform, shows the broken-egg
 * count, shows a one-time promo message and begins repeated attempts to show an ad. Button
 * handlers play a click sound and then load a scene, instantiate a Resources prefab, or open the
 * shop, achievement or leaderboard screens. A successful sign-in pushes local achievements and
 * leaderboards, then syncs the achievements loaded from the platform.
 */
using System;
using System.Runtime.CompilerServices;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class ClassCanvasMainMenu : MonoBehaviour
{
	public static ClassCanvasMainMenu MainMenu = null;

	public string NAME_WARDROBE_IN_MENU = string.Empty;

	public Button butPlay;

	public Button butSettings;

	public Text txtVersion;

	public Text textSmashEggs;

	public Text textDebug;

	public AudioClip soundButClick;

	[HideInInspector]
	public AudioSource audioSoursClick;

	private bool isMessageFromBatchShowed;

	private int counterTryShowAds;

	private int n;

	private void Start()
	{
		ClassLevelController.CountReset = 0;
		this.textDebug.gameObject.SetActive(ClassFlags.IsShowDebug);
		this.textDebug.text += "\nStart ";
		this.textDebug.text += "\nStart Try To Authentication";
		this.gameCenterAutorisation();
		this.textSmashEggs.text = Egg.GetCountBroken().ToString();
		this.audioSoursClick = base.gameObject.AddComponent<AudioSource>();
		// GetInt returns 0 for a missing key, so a first launch starts the current level at 1.
		if (PlayerPrefs.GetInt(ClassIconLevel.NumCurrentLevel) == 0)
		{
			PlayerPrefs.SetInt(ClassIconLevel.NumCurrentLevel, 1);
		}
		if (ClassBatch.IsShowMessageFromBatch)
		{
			this.textDebug.text += "\n - IsShowMessageFromBatch==true";
			this.showMessageFromBatch();
		}
		else
		{
			// If the message is not ready yet, waitBatch polls for it once per second.
			if (ClassBatch.IsStartLoaded)
			{
				base.Invoke("waitBatch", 1f);
			}
			this.textDebug.text += "\n - Invoke showAdInMainMenu";
		}
		this.showAdInMainMenu();
	}

	private void Awake()
	{
		ClassCanvasMainMenu.MainMenu = this;
		ClassButSound.Init();
		ClassButMusic.Init();
	}

	private void gameCenterActivate()
	{
		this.textDebug.text += "\n UNITY_ANDROID Activate";
		PlayGamesPlatform.Activate();
	}

	private void gameCenterAutorisation()
	{
		this.textDebug.text += "\nStart Try To Authentication";
		// Sign-in is only requested when the user is not already authenticated, and the result
		// arrives in ProcessAuthentication.
		if (!Social.localUser.authenticated)
		{
			Social.localUser.Authenticate(new Action<bool>(this.ProcessAuthentication));
		}
	}

	private void waitBatch()
	{
		if (this.isMessageFromBatchShowed)
		{
			return;
		}
		MonoBehaviour.print("ClassCanvasMainMenu waitBatch...");
		if (ClassBatch.IsShowMessageFromBatch)
		{
			this.showMessageFromBatch();
		}
		else
		{
			// It keeps re-invoking itself every second, with no limit, until the flag is set or
			// the message has been shown.
			base.Invoke("waitBatch", 1f);
		}
	}

	private void showMessageFromBatch()
	{
		// This guard limits the message to one showing per menu instance. Clearing the static flag
		// below stops later menus from showing it again.
		if (this.isMessageFromBatchShowed)
		{
			return;
		}
		MonoBehaviour.print("ClassBatch showMessageFromBatch!!");
		this.isMessageFromBatchShowed = true;
		string text = string.Empty;
		int fontSize = 0;
		// Any other partner leaves the text empty and fontSize at 0.
		if (ClassFlags.FirmPromoBatch == ClassFlags.AppGratis)
		{
			text = "Congrats!\nYou've unlocked ad-free version\nand 20,000 coins\nthanks to AppGratis";
			fontSize = 26;
		}
		if (ClassFlags.FirmPromoBatch == ClassFlags.MyAppFree)
		{
			text = "Congrats!\nNow you have\nad-free version\nand 20,000 coins\nthanks to myAppFree";
			fontSize = 26;
		}
		ClassSliderYesNoMain.Show(text, true, false, true, 0, fontSize);
		ClassBatch.IsShowMessageFromBatch = false;
	}

	private void showAdInMainMenu()
	{
		// Retries every 3 seconds until the preloader reports the ad shown. The counter rises by 2
		// per attempt (1, 3, 5, 7, 9), so it reaches 11 on the 6th attempt, reloads the ad and
		// restarts. From then on every 6th attempt reloads.
		if (!ClassPreloader.IsAdMobeWasShowInMainMenu)
		{
			this.textDebug.text = string.Empty;
			ClassPreloader.showAdMobeInMainMenu(this.textDebug, false);
			base.Invoke("showAdInMainMenu", 3f);
			if ((this.counterTryShowAds += 1) > 10)
			{
				this.counterTryShowAds = 0;
				ClassPreloader.LoadAdMobInMenu();
			}
		}
		this.counterTryShowAds++;
	}

	public void onClickShop()
	{
		Sound.Play(this.audioSoursClick, this.soundButClick, 1f, false, false, true);
		ClassLevelController.SHOP_NOADS();
	}

	public void onClickLogin()
	{
		Sound.Play(this.audioSoursClick, this.soundButClick, 1f, false, false, true);
		this.gameCenterAutorisation();
	}

	public void OnSavedGameSelected(SelectUIStatus status, ISavedGameMetadata game)
	{
		if (status == SelectUIStatus.SavedGameSelected)
		{
			MonoBehaviour.print("handle select");
		}
		else
		{
			MonoBehaviour.print("handle cancel or error");
		}
	}

	public void smashEgg()
	{
	}

	private void ProcessAuthentication(bool success)
	{
		if (success)
		{
			MonoBehaviour.print("Authenticated ok");
			this.textDebug.text += "\nAuthenticated ok: user - " + Social.localUser.userName;
			ClassAchievements.UpdateAchievementsAndLeaderboards();
			Social.LoadAchievements(new Action<IAchievement[]>(this.loadAchi));
		}
		else
		{
			this.textDebug.text += "\nFailed to authenticate";
			MonoBehaviour.print("Failed to authenticate");
		}
	}

	private void loadAchi(IAchievement[] achievements)
	{
		foreach (IAchievement achievement in achievements)
		{
			// Each achievement is looked up locally first, then the whole array is synchronised in
			// one call.
			ClassAchievements.GetLocalAchiByID(achievement.id, this.textDebug);
		}
		ClassAchievements.SynhronizedAchievements(achievements);
		this.textDebug.text += "\nSynhronized OK " + achievements.Length;
	}

	public void onClickPlay()
	{
		Sound.Play(this.audioSoursClick, this.soundButClick, 1f, false, false, true);
		AutoFade.LoadLevel("Selector", 0.3f, 0.3f, Color.black, true, true);
	}

	public void onClickSettings()
	{
		Sound.Play(this.audioSoursClick, this.soundButClick, 1f, false, false, true);
		// The prefab is loaded by name from a Resources folder, so its name and location must
		// match this string.
		UnityEngine.Object.Instantiate(Resources.Load("sliderSettings"));
	}

	public void onClickSocial()
	{
		Sound.Play(this.audioSoursClick, this.soundButClick, 1f, false, false, true);
		UnityEngine.Object.Instantiate(Resources.Load("sliderSocial"));
	}

	public void onClickAchievements()
	{
		Sound.Play(this.audioSoursClick, this.soundButClick, 1f, false, false, true);
		Social.ShowAchievementsUI();
	}

	public void showAd()
	{
		this.textDebug.text += "ClassCanvasMainMenu showAd";
	}

	/// <summary>
	/// Sets the default leaderboard on the Play Games platform, then opens the leaderboard UI.
	/// </summary>
	public void onClickLeaderboard()
	{
		Sound.Play(this.audioSoursClick, this.soundButClick, 1f, false, false, true);
		(Social.Active as PlayGamesPlatform).SetDefaultLeaderboardForUI("YOUR_LEADERBOARD_ID");
		Social.ShowLeaderboardUI();
	}

	public void onClickWardrobe()
	{
		MonoBehaviour.print("onClickWardrobe");
		Sound.Play(this.audioSoursClick, this.soundButClick, 1f, false, false, true);
		ClassLevelController.SHOP_WARDROBE();
	}

	private void OnDestroy()
	{
		MonoBehaviour.print("MainMenu OnDestroy");
		// Clearing the static reference leaves MainMenu null while no menu exists.
		ClassCanvasMainMenu.MainMenu = null;
	}
}
