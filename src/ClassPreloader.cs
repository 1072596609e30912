/*
 * Startup scene controller. Awake activates Google Play Games. Start reads the debug flag,
 * requests the menu and after-level AdMob interstitials, signs the user in and polls for the menu
 * ad before loading the Menu scene. Its static members form an ad scheduler that other scenes
 * call. showAdMobeInMainMenu shows the menu interstitial at most once per run.
 * showAdMobeAfterLevel counts finished levels and chooses between AdMob and a single Unity
 * rewarded ad.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class ClassPreloader : MonoBehaviour 
{

	/// <summary>
	/// Both interstitials are static, so they persist across scene loads; each is created only by
	/// its Load method.
	/// </summary>
	public static  GoogleMobileAds.Api.InterstitialAd InterstitialInMenu =null;
	public static  GoogleMobileAds.Api.InterstitialAd InterstitialAfterLevel =null;
	/// <summary>
	/// Set when the menu interstitial is shown; it then blocks both further menu shows and menu
	/// reloads.
	/// </summary>
	public static bool IsAdMobeWasShowInMainMenu = false;
	public static bool IsWasAdsAfterLevel = false;
	private static bool IsNeedAdsAfterEveryLevel = false;
	/// <summary>
	/// Raised by AddCountInterLevelHappened and reset when an after-level ad is shown. It is
	/// compared against 3, or against 2 from level 8.
	/// </summary>
	private static int CounterInterLevelHappen = 0;
	/// <summary>
	/// Counts the after-level ads shown this run for each network. A Unity ad comes only after at
	/// least one AdMob ad, and no more than one Unity ad is shown.
	/// </summary>
	private static int FullCounterAdMobeAfterLevel = 0;
	private static int FullCounterUnityAdsAfterLevel = 0;
	private int timeStart;
	private bool isStartAllowed;
	public Text textDebug;
	/// <summary>
	/// Static copy of textDebug so the static load methods can log; it stays null until Start runs.
	/// </summary>
	private static Text TextDebug;
	
	void Start()
	{
		// Debug output is visible only when the saved setting equals 1.
		ClassFlags.IsShowDebug = PlayerPrefs.GetInt(ClassSliderSettings.SHOW_DEBUG)==1;
		textDebug.gameObject.SetActive(ClassFlags.IsShowDebug);
		TextDebug = textDebug;
		LoadAdMobInMenu();
		LoadAdMobAfterLevel();
		
		// Gives the menu ad one second before the first check.
		Invoke("waitAdsLoaded", 1f);
		gameCenterAutorisation();
	}

	int n=0;
	/// <summary>
	/// Waits for the menu ad. Each call while the ad is not loaded bumps n and checks again a
	/// second later. The twelfth call, about twelve seconds in, opens the menu anyway. A null ad or
	/// a loaded one goes straight to the menu.
	/// </summary>
	void waitAdsLoaded()
	{
		if(InterstitialInMenu!=null)
		{
			if(!InterstitialInMenu.IsLoaded()) 
				{
					if((n+=1)<12)
					{
						textDebug.text+="\n ClassPreloader Ads isLoaded false, n = "+n;
						print("ClassPreloader Ads isLoaded false, n = "+n);
						Invoke("waitAdsLoaded", 1f);
					}
					else
					{
						textDebug.text+="\n ClassPreloader Ads isLoaded true!!, n = "+n;
						print("ClassPreloader Ads isLoaded true n="+n);
						startMenu();
					}
				}
			else
			{
				print("ClassPreloader Ads isLoaded true n="+n);
				startMenu();
			}
		}
		else
		{
			print("ClassPreloader InterstitialInMenu==null");
			startMenu();
		}
	}
	
	void Awake()
	{
		// Activation runs in Awake so the platform is ready before Start asks for sign-in.
		gameCenterActivate();
	}
	
	void gameCenterActivate()
	{
		textDebug.text+="\n UNITY_ANDROID Activate";
		PlayGamesPlatform.Activate();
	}
	
	void gameCenterAutorisation()
	{
		textDebug.text+="\nStart Try To Authentication";
		// Sign-in is requested only when the user is not already authenticated; the result arrives
		// in ProcessAuthentication.
		if (!Social.localUser.authenticated) Social.localUser.Authenticate(ProcessAuthentication);
	}
	
	void ProcessAuthentication(bool success) {
        if (success) {
            print("Authenticated ok");
			textDebug.text+="\nAuthenticated ok: user - "+Social.localUser.userName;
			// After a successful sign-in, achievements and leaderboards are updated, then the
			// server achievements are loaded into loadAchi.
			ClassAchievements.UpdateAchievementsAndLeaderboards();
			Social.LoadAchievements(loadAchi);
        } else {
            textDebug.text+="\nFailed to authenticate";
            print("Failed to authenticate");
        }
    }
	
	void loadAchi(IAchievement[] achievements)
	{
												foreach(IAchievement ach in achievements)
												{
																// Each server achievement is looked up locally
																// first; then the whole array is synchronized.
																ClassAchievements.GetLocalAchiByID(ach.id,textDebug);
												}
			ClassAchievements.SynhronizedAchievements(achievements);
			textDebug.text+="\nSynhronized OK "+achievements.Length;
	}
	public static void LoadAdMobInMenu()
	{
		if(TextDebug!=null) TextDebug.text+="\nClassPreloader LoadAdMobInMenu";
		// Skips loading when menu ads are off, in kids mode, or after the menu ad was already
		// shown.
		if(!ClassFlags.IsShowAdsInMainMenu) return;
		if(ClassFlags.IsKids) return;
		if(TextDebug!=null) TextDebug.text+="\n --- LoadAdMobInMenu IsKids=false";
		if(IsAdMobeWasShowInMainMenu) return;
		if(TextDebug!=null) TextDebug.text+="\n --- LoadAdMobInMenu IsAdMobeWasShowInMainMenu=false";
		string adUnitId = "unused";
		adUnitId = "YOUR_ADMOB_MENU_INTERSTITIAL_UNIT_ID";
		// Any previous menu interstitial is destroyed before the new one replaces the static
		// reference.
		if(InterstitialInMenu!=null) InterstitialInMenu.Destroy();
		InterstitialInMenu = new InterstitialAd(adUnitId);
		AdRequest request = new AdRequest.Builder().Build();
		
		InterstitialInMenu.LoadAd(request);
		if(TextDebug!=null) TextDebug.text+="\n --- ClassPreloader LoadAdMobInMenu - LOADED!";
	}
	
	public static void LoadAdMobAfterLevel()
	{
		if(!ClassFlags.IsShowAdsInInterLevels) return;
		if(ClassFlags.IsKids) return;
		string adUnitId = "unused";
		adUnitId = "YOUR_ADMOB_LEVEL_INTERSTITIAL_UNIT_ID";
		// Replaces the static reference with a fresh request; the private show method relies on
		// this to queue the next ad right after one is shown.
		InterstitialAfterLevel = new InterstitialAd(adUnitId);
		AdRequest request = new AdRequest.Builder().Build();
		
		InterstitialAfterLevel.LoadAd(request);
		if(TextDebug!=null) TextDebug.text+="\n --- ClassPreloader LoadAdMobAfterLevel - LOADED!";
	}
	public static void AddCountInterLevelHappened(int count = 1)
	{
		CounterInterLevelHappen+=count;
	}
	public static void TestIsAdInMenuLoaded(Text consol = null, int numLevel = 0)
	{
		// Reloads the menu ad on every level number divisible by 3, zero included, as long as it
		// has not been shown yet.
		if(!IsAdMobeWasShowInMainMenu && numLevel%3==0)
		{
			if(consol!=null) consol.text+="\n- Рекламы в меню не было - подгружаем её заново";
			LoadAdMobInMenu();
		}
	}
	/// <summary>
	/// Decides what, if anything, to show after a level. Kids mode, disabled ads or a purchased ad
	/// removal stop it, a missing interstitial is requested, and levels below 2 show nothing. Ads
	/// wait until CounterInterLevelHappen reaches 3, or 2 from level 8. They are skipped when a
	/// Unity ad already ran during the level.
	/// </summary>
	public static void showAdMobeAfterLevel(int numLevel, Text consol = null, bool isReloadIfNotLoaded = false)
	{
		
		
		if(!ClassFlags.IsShowAdsInInterLevels) return;
		if(ClassFlags.IsKids) return;
			if(consol!=null) consol.text+="\n showAdMobeAfterLevel IsKids=false";
		
		
		if(ClassIconSliderRemoveads.GetIsRemoveAdsWasBuy()==1)
		{
			if(consol!=null) consol.text+="\n --- GetIsRemoveAdsWasBuy==1!";
			return;
		}
		{
			if(InterstitialAfterLevel==null)
			{
				if(consol!=null) consol.text+="\n --- showAdMobeAfterLevel InterstitialAfterLevel==null!";
				LoadAdMobAfterLevel();
			}
		}
		if(numLevel<2)  return;
		if(InterstitialAfterLevel.IsLoaded()) 
		{
			if(consol!=null) consol.text+="\n --- Если Admobe Реклама ЗАГРУЖЕНА isWasUnityAd="+ClassLevelMenu.m_Instance.isWasUnityAd;
			
			if(!ClassLevelMenu.m_Instance.isWasUnityAd)
			{
				if(consol!=null) consol.text+="\n- Если не была юнитивская реклама на уровне FullCounterAdMobeAfterLevel="+FullCounterAdMobeAfterLevel;
				int _needCount = 3;
				// On level 9 with the counter at 2 the ad shows; on level 5 with the counter at 2
				// it does not.
				if(numLevel>=8)  _needCount = 2;
				if(CounterInterLevelHappen>=_needCount)
				{
					if(consol!=null) consol.text+="\n- Если пора показывать рекламу";
					CounterInterLevelHappen=0;
					// The first after-level ad is always AdMob. After that, one Unity rewarded ad
					// replaces it if Unity is ready. Once a Unity ad has been shown, AdMob is used
					// again.
					if(FullCounterAdMobeAfterLevel>0)
					{
						if(consol!=null) consol.text+="\n- Если ранее уже показывалась межуровневая эдмобовская реклама";
						if(FullCounterUnityAdsAfterLevel==0)
						{
							if(consol!=null) consol.text+="\n- Если еще не было межуровневой юнитивской рекламы";
							if(Advertisement.IsReady()) 
							{
								if(consol!=null) consol.text+="\n- Если юнитивская реклама загружена";
								showUnityAdsAfterLevel(consol);
							}
							else 
							{
								if(consol!=null) consol.text+="\n- Если юнитивская реклама не загружена";
								showAdMobeAfterLevel(consol);
							}
						}
						else
						{
							if(consol!=null) consol.text+="\n- Если уже была межуровневая юнитивская реклама";
							showAdMobeAfterLevel(consol);
						}
					}	
					else
					{
						if(consol!=null) consol.text+="\n- Если еще не показывалась AdMobe межуровневая реклама";
						showAdMobeAfterLevel(consol);
					}
				}
				else
				{
					if(consol!=null) consol.text+="\n- НЕ Показываем - это не каждый нужный уровень";
				}
			}
			else
			{
				if(numLevel%3==0)
				{
					// Recorded when a level that had a Unity ad is a multiple of 3.
					IsNeedAdsAfterEveryLevel = true;
					if(consol!=null) consol.text+="\n- Была реклама на уровне и этот уровень третий - запоминаем пропуск рекламы";
				}
			}
		}
		else
		{
			if(consol!=null) consol.text+="\n- Если эдмобовская реклама не загружена";
			// When AdMob is not loaded, the optional reload happens only on levels divisible by 3,
			// and the old interstitial is destroyed first.
			if(isReloadIfNotLoaded)
				{
					if(consol!=null) consol.text+="\n- Если isReloadIfNotLoaded==true";
					if(numLevel%3==0)
					{
						if(consol!=null) consol.text+="\n- подгружаем межуровневую заново";
						InterstitialAfterLevel.Destroy();
						LoadAdMobAfterLevel();
					}
				}
			
			// Without a loaded AdMob ad, the same count and order rules may still show the one
			// Unity ad. The counter is reset only if that ad is actually shown.
			if(!ClassLevelMenu.m_Instance.isWasUnityAd)
			{
				if(consol!=null) consol.text+="\n- 2! Если не была юнитивская реклама на уровне ";
				int _needCount = 3;
				if(numLevel>=8)  _needCount = 2;
				if(CounterInterLevelHappen>=_needCount)
				{
					if(consol!=null) consol.text+="\n- 2! Если пора показывать рекламу";
					if(FullCounterAdMobeAfterLevel>0)
					{
						if(consol!=null) consol.text+="\n- 2! Если ранее уже показывалась межуровневая эдмобовская реклама";
						if(FullCounterUnityAdsAfterLevel==0)
						{
							if(consol!=null) consol.text+="\n- 2! Если еще не было межуровневой юнитивской рекламы";
							if(Advertisement.IsReady()) 
							{
								CounterInterLevelHappen=0;
								if(consol!=null) consol.text+="\n- 2! Если юнитивская реклама загружена";
								showUnityAdsAfterLevel(consol);
							}
						}
						else
						{
							if(consol!=null) consol.text+="\n- 2! Уже была межуровневая юнитивская реклама";
						}
					}
				}
				else
				{
					if(consol!=null) consol.text+="\n-2! НЕ Показываем юнити рекламу - это не каждый нужный уровень";
				}
			}
		}
	}
		/// <summary>
		/// Shows the current interstitial, then at once requests the next one, which replaces the
		/// static reference, and counts the show.
		/// </summary>
		private static void showAdMobeAfterLevel(Text consol)
		{
			InterstitialAfterLevel.Show();
			IsWasAdsAfterLevel = true;
			
			if(consol!=null) consol.text+="\n- Показываем эдмобовскую рекламу!";
			LoadAdMobAfterLevel();
			FullCounterAdMobeAfterLevel++;
		}
		private static void showUnityAdsAfterLevel(Text consol)
		{
			if(consol!=null) consol.text+="\n- Показываем рекламу юнити!";
			// The Unity counter is bumped after the ad is requested, so any later Unity
			// after-level show is refused.
			ClassUnityAds.ShowRewardedAd(null, false, true);
			IsWasAdsAfterLevel = true;
			FullCounterUnityAdsAfterLevel++;
		}
	/// <summary>
	/// Shows the menu interstitial once per run; the flag is set before Show, so repeated calls
	/// return early. If the ad is not loaded yet, a reload is requested unless isReloadIfNotLoaded
	/// is false, and the caller must try again later.
	/// </summary>
	public static void showAdMobeInMainMenu(Text textDebug = null, bool isReloadIfNotLoaded = true)
	{
		if(!ClassFlags.IsShowAdsInMainMenu) return;
		if(textDebug!=null)  textDebug.text+="\nClassPreloader showAdMobeInMainMenu";
		
		if(ClassFlags.IsKids) return;
			if(textDebug!=null)  textDebug.text+="\n --- ClassPreloader showAdMobeInMainMenu IsKids=false";
		if(IsAdMobeWasShowInMainMenu) 
			{if(textDebug!=null)  textDebug.text+="\n --- ClassPreloader showAdMobeInMainMenu IsAdMobeWasShowInMainMenu=true";return;}
		
		if(ClassIconSliderRemoveads.GetIsRemoveAdsWasBuy()==1)
		{
			if(textDebug!=null)  textDebug.text+="\n --- ClassPreloader showAdMobeInMainMenu GetIsRemoveAdsWasBuy=1 !!";
			
			return;
		}
		{
			if(InterstitialInMenu==null)
			{
				if(textDebug!=null)  textDebug.text+="\n --- ClassPreloader showAdMobeInMainMenu InterstitialInMenu==null";
				LoadAdMobInMenu();
			}
		}
		if(InterstitialInMenu.IsLoaded()) 
		{
			if(textDebug!=null)  textDebug.text+="\n --- ClassPreloader showAdMobeInMainMenu YES!!!";
			IsAdMobeWasShowInMainMenu = true;
			InterstitialInMenu.Show();
		}
		else
		{
			if(textDebug!=null)  textDebug.text+="\n --- ClassPreloader showAdMobeInMainMenu InterstitialInMenu.IsLoaded==false";
			if(isReloadIfNotLoaded)
				{
					LoadAdMobInMenu();
				}
		}
	}
	private void startMenu()
	{

		// Opens the Menu scene through AutoFade with half-second fades and a white colour.
		AutoFade.LoadLevel("Menu",0.5f,0.5f,Color.white,true,true);
	}
}
