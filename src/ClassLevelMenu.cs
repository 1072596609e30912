using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

using System.Collections;

public class ClassLevelMenu : MonoBehaviour {
	public Button butPause;
	public Button butAds;
	public Button butShop;
	public Button butSkip;
	public Button butIconPromo;
	public GameObject scores;
	public GameObject objForHideIfRunTimer1;
	public GameObject objForHideIfRunTimer2;
	public Text textLevel;
	public Text textLevelBlack;
	Text textTimerDisaster;
	
	public AudioClip soundClick;
	public AudioClip soundClickIcon;
	[HideInInspector]
	public AudioSource audioSours;
	
	public static ClassLevelMenu m_Instance = null;
	public bool isWasUnityAd;

	void Start()
	{
		
	}
	
	private static ClassLevelMenu Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = ((GameObject)Instantiate(Resources.Load("levelMenu"))).GetComponent<ClassLevelMenu>();
			}
			return m_Instance;
		}
	}

	void Awake()
	{
		m_Instance = this;
		audioSours = gameObject.AddComponent<AudioSource>();
		textTimerDisaster = m_Instance.transform.Find("Canvas").Find("timer").GetComponent<Text>();
		HideDisasterTimer();

		if(ClassLevelController.NumLevel < 4)
		{
			butAds.image.enabled = false;
			butShop.image.enabled = false;
			butSkip.image.enabled = false;
			butIconPromo.image.enabled = false;
		}
		else
		{
			bool isAds = (ClassLevelController.NumLevel) % 2 == 0;
		isAds = false;
			butAds.image.enabled = isAds;
			butIconPromo.image.enabled = ! isAds;
		}

		if(ClassFlags.IsKids)
		{
			butSkip.image.enabled = true;
		}
	}
	
	#region Кнопки из интерфейса игры
	public void onClickPause()
	{
			
			Sound.Play(audioSours, soundClick);
			ShowSliderPause();
		
	}

	public static void ShowSliderPause()
	{
		Instantiate(Resources.Load("sliderPause"));
	}
		
		public void showSliderCompleteLevel()
		{
				StartCoroutine(waitShowSliderCompleteLevel());
		}

		IEnumerator waitShowSliderCompleteLevel()
		{
				yield return new WaitForFixedUpdate();
				Instantiate(Resources.Load("sliderCompleteLevel"));
		}

	public void onClickAds()
	{
			Sound.Play(audioSours, soundClick);
			print("ClassLevelMenu onClickAds");
			ClassUnityAds.ShowRewardedAd(null, false, false);
	}

	public void onClickSkip()
	{
	if(ClassFlags.IsKids)
	{
		ClassLevelController.LevelController.levelWinFromSkip();
		ClassAchievements.MakeAchiByName(ClassAchievements.SKIP_LEVEL);
		return;
	}
		
		if(! Advertisement.IsReady()) return;

			Sound.Play(audioSours, soundClick);
	ClassUnityAds.ShowRewardedAd(adsResultSkip, true, false);
	}
	
	void adsResultSkip(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log ("ClassLevelMenu The ad was successfully shown!!!");
			isWasUnityAd = true;
			ClassLevelController.LevelController.levelWinFromSkip();
			ClassAchievements.MakeAchiByName(ClassAchievements.SKIP_LEVEL);
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}

		public void onClickWardrobe()
		{
				Sound.Play(audioSours, soundClick);
				ClassSliderPause.NumLevelIfWardrobeFromGame = ClassLevelController.NumLevel;
				ClassLevelController.SHOP_WARDROBE();
		}
	
	#endregion
	
	public static void ShowDisasterTimer(int value)
	{
		
		Instance.textTimerDisaster.enabled = true;
		Instance.textTimerDisaster.text = value.ToString();
		if(Instance.objForHideIfRunTimer1 != null) Instance.objForHideIfRunTimer1.SetActive(false);
		if(Instance.objForHideIfRunTimer2 != null) Instance.objForHideIfRunTimer2.SetActive(false);
	}
	
	public static void HideDisasterTimer()
	{
		Instance.textTimerDisaster.enabled = false;
		Instance.textTimerDisaster.text = string.Empty;
		if(Instance.objForHideIfRunTimer1 != null) Instance.objForHideIfRunTimer1.SetActive(true);
		if(Instance.objForHideIfRunTimer2 != null) Instance.objForHideIfRunTimer2.SetActive(true);
				
	}
	
	public static void HideShowButton(Button but, bool valueIsShow)
	{
			if (but == null) return;

			if(but.enabled == valueIsShow) return;
				but.enabled = valueIsShow;

			if(valueIsShow)
			{
					but.GetComponent<ClassBaseButton>().startAlphaTo1(false, 0.05F);
			}
			else
			{
					but.GetComponent<ClassBaseButton>().startAlphaTo0(false, 0.05F);
			}

	}
	
	
	public static void HideShowAllButtons(bool valueIsShow)
	{
		HideShowButton(Instance.butPause, valueIsShow);
		HideShowButton(Instance.butShop, valueIsShow);
		HideShowButton(Instance.butAds, valueIsShow);
			HideShowButton(Instance.butSkip, valueIsShow);
		HideShowButton(Instance.butIconPromo, valueIsShow);
	}
	
	public static void ShowNumLevel(int numLevel)
	{
		Instance.textLevel.text = "L-" + numLevel;
		Instance.textLevelBlack.text = "L-" + numLevel;
	}
	
	void OnDestroy()
	{
		
	}
}
