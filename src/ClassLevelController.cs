using UnityEngine;
using System.Collections;

public class ClassLevelController : ClassBaseGameObject
{
	public static string EVENT_MOUSE_DOWN = "EVENT_MOUSE_DOWN";
	public static string EVENT_MOUSE_UP  = "EVENT_MOUSE_UP";
		
		public float k_MaxMinX = 1.2F;
		public float k_MaxMinY = 1.2F;
	
	public static string GamePassed = "GamePassed";
	public static string IS_WAS_FIRST_RESET = "IS_WAS_FIRST_RESET";
	[HideInInspector]
	public  float outScreenX; //  правее будущего экрана, вылетают все объекты, и вместе с ними и оск ВПРОВО = ПРАВОСТОРОННИЙ
	[HideInInspector]
	public float outScreenY; // выше будущего экрана, вылетают все объекты, и вместе с ними и оск ВВЕРХ = ВЕРХОСТОРОННИЙ
	public static int NumLevel;
	public bool isAllToAleep = true;
float cameraStandartSize =  3.726503F; // оптимально для сторнадатйа
float cameraiPadSize = 4.2F; //оптимально для IPAD
public float k_DopiPadSize = 1F;
public float k_DopStandartSize = 1F;

		public static ClassLevelController LevelController = null;
		GameObject controllerIconDisasters;
		bool isLevelPassed = false;
		public float k_timeLiveOskolok = 1F; // время жизни, борьбы за жизнь осколков, лепестков
		public float k_FadeOutOskolok = 1F; //лепестки, поля отгоняющие entered offcreenranger
		public bool isOskolokConnected = true;

		AudioSource audioOskSource1;
		AudioSource audioOskSource2;
		AudioSource audioOskSource3;
		AudioSource audioOskSource4;
		AudioSource audioOskSource5;
		AudioSource audioOskSource6;
		AudioSource audioOskSource7;
		AudioSource audioOskSource8;
		AudioSource audioOskSource9;
		AudioSource audioOskSource10;
		public AudioClip soundFail;
		public AudioClip soundWin;
		
		public AudioClip musGame;
		public AudioSource[] arrAudio;	
		private int indAudio;

	public static int CountReset;
	public static bool isMouseDown = false;

	bool isLiveEggsNo;




		#region implemented abstract members of ClassBaseGameObject

	private static int TimeWaitLose;
		public override void Start ()
		{
				base.Start ();
				LevelController = this;
		ClassPreloader.IsWasAdsAfterLevel = false;
				initAudioSours();

				Screen.orientation = ScreenOrientation.LandscapeLeft;
				Screen.orientation = ScreenOrientation.AutoRotation;



				outScreenX = worldScreenSize.x * k_MaxMinX;
				outScreenY = worldScreenSize.y * k_MaxMinY;

			isLevelPassed = false;
		TimeWaitLose = 0;
		
		NumLevel = UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;

		PlayMusic();
		float kScreen = worldScreenSize.x /  worldScreenSize.y;
		print ("  kScreen=" + kScreen);
		// чем больше отдаление , тем меньше размер Canwas и дисатсеры начинают ошибаться в рассчетах
		if(kScreen <= 1.5F)
		{
			Camera.main.orthographicSize = cameraiPadSize * k_DopiPadSize;// регулируемый размер камеры
		}
		else
		{
			Camera.main.orthographicSize = cameraStandartSize * k_DopStandartSize;// регулируемый размер камеры
		}
			controllerIconDisasters = (GameObject)Instantiate(Resources.Load("disasterControler"));
		
		ClassLevelMenu.ShowNumLevel(NumLevel);
		PlayerPrefs.SetInt(ClassIconLevel.NumCurrentLevel, NumLevel);
		
		NotificationCenter.getI.addCallback(Egg.EGG_DIE, eggDiead);
		NotificationCenter.getI.addCallback(ClassIconController.DISASTERS_COUNT_OVER, disastersCountOver);
		NotificationCenter.getI.addCallback(ClassIconController.DISASTER_ACTION_FINISHED, disasterActionFinished);
		NotificationCenter.getI.addCallback(ClassBaseIconDisaster.DISASTER_START, wakeUpObjects);
		
		render.enabled = false;
		StartCoroutine(setAllDynamicSleep());
		
		if(PlayerPrefs.GetInt(IS_WAS_FIRST_RESET) == 0 && NumLevel > 3 && CountReset > 1)
		{
			StartCoroutine(showMessageSkip());
		}
		}

	void showMainMenuAdsInLevel()
	{
		if(! ClassPreloader.IsAdMobeWasShowInMainMenu)
		{
			ClassPreloader.showAdMobeInMainMenu();
			if(! ClassPreloader.IsAdMobeWasShowInMainMenu)
			{
				Invoke("showMainMenuAdsInLevel", 15F);
			}
		}

	}

	IEnumerator showMessageSkip()
	{
		for (int i = 1; i < 25; i++) 
				{
						yield return new WaitForFixedUpdate ();
				}
		PlayerPrefs.SetInt(IS_WAS_FIRST_RESET, 1);
		CountReset = 0;
		ClassSliderYesNoMain.Show("If you stuck\non a level\nUSE 'SKIP LEVEL'", true, false, true, 0, 32);
	}
	
	void Awake()
	{
		ClassButSound.Init();
		ClassButMusic.Init();
		Sound.Init();
	}
		#endregion
		
		public static void PlayMusic()
		{
		 	if(LevelController != null)
			 {
			 	float volume = 0.3F;
				string musName = "musGame";
				if(NumLevel < 29)
				{
					volume = 0.3F;
					musName = "musGame";
				}
			 				if(NumLevel >= 29)
				{
					volume = 0.6F;
					musName = "musGame2";
				}
				if(NumLevel >= 50)
				{
					volume = 0.6F;
					musName = "musGame3";
				}
				if(NumLevel >= 94)
				{
					volume = 0.61F;
					musName = "musGame4";
				}
				if(NumLevel >= 119)
				{
					volume = 0.61F;
					musName = "musGame";
				}
				
			 	LevelController.musGame  = Resources.Load("Sounds/Level/Фон/" + musName) as AudioClip; 
		 		ClassMusic.PlayMusic(LevelController.musGame, volume);
			 }
		}
		
		public void playSound(AudioClip clip, float volume = 0.5F)
		{
				if(++indAudio > arrAudio.Length - 1) indAudio = 0;
				Sound.Play(arrAudio[indAudio], clip, volume);
		}
		
		
		IEnumerator setAllDynamicSleep()
		{
				int i = 0;
				while(i < 30)
				{
						yield return new WaitForFixedUpdate();
						if(i == 0){
								ResetLevelObjectsStatic();
						}

						i++;
				}
				if(isAllToAleep)
				{
						ClassDynamicObjects.SetAllToSleep ();
				}
		}
		
		void wakeUpObjects(object sender)
		{
				ClassDynamicObjects.SetAllWakeUp();
		}

		#region implemented abstract members of ClassBaseGameObject

		public override void Update ()
		{
		base.Update();
if(isPause) return;

		if (Input.GetMouseButton(0))
		{
			if(! isMouseDown)
			{
				isMouseDown = true;	
				
				NotificationCenter.getI.postNotification(EVENT_MOUSE_DOWN, gameObject);
				
				ClassBaseIconDisaster.TestMouseNeast(true);
				
				if(! ClassBaseIconDisaster.IsMouseEventHappened)
				{
					Egg.TestMouseNeast(true);
				}
				ClassBaseIconDisaster.IsMouseEventHappened = false;
			}
			
		}
		else 
		{
			if(isMouseDown)
			{
				isMouseDown = false;
				NotificationCenter.getI.postNotification(EVENT_MOUSE_UP, gameObject);
				
				ClassBaseIconDisaster.TestMouseNeast(false);
				if(! ClassBaseIconDisaster.IsMouseEventHappened)
				{
					Egg.TestMouseNeast(false);
				}
				ClassBaseIconDisaster.IsMouseEventHappened = false;
			}
		}
			

		}
		#endregion

		void eggDiead(object sender)
		{
	if(AutoFade.Fading) return;

			isLiveEggsNo = true;
			
			foreach (Egg egg in Egg.ArrEggsObjClass) 
			{
				if(! egg.isDied)
				{
				isLiveEggsNo = false;
				break;
				}
			}

			if(isLiveEggsNo)
			{			
			 
				controllerIconDisasters.GetComponent<ClassIconController>().stopAllDisastersIfLevelPassed();
				StopCoroutine("waitLevelLose");
				if(! ClassIconController.IconController.getIsExistsWorkedDisaster() && ! isLevelPassed)
				{
					levelWinFromGame();
				}
			}
		}
		
		bool getIsGamePassed()
		{
			for (int i = 1; i <= ClassFlags.CountLevels; i++) 
			{
				if(PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + i) == 0)
				{
					return false;
				}
			}
			return true;
		}
		
		void disasterActionFinished(object sender)
		{
			if (isLiveEggsNo && ! isLevelPassed)
			{
					StopCoroutine("waitLevelLose");
					levelWinFromGame();
			}
		}
		
	public void levelWinFromGame()
	{
			levelPassed();
			Invoke ("ShowSliderCompleteLevel", 2.5F);
	}
	
	public void levelWinFromSkip()
	{
			levelPassed(0);
			ShowSliderCompleteLevel();
	}

		public void levelPassed(int isNoSkip = 1)
		{
		 	isLevelPassed = true;
				StopCoroutine("waitLevelLose");
				PlayerPrefs.SetInt(ClassIconLevel.PassedLevel + NumLevel, 1);
				if(PlayerPrefs.GetInt(ClassIconLevel.NoSkipLevel + NumLevel) != 1)
				{
		 				PlayerPrefs.SetInt(ClassIconLevel.NoSkipLevel + NumLevel, isNoSkip);
				}
				
				int maxScore = PlayerPrefs.GetInt(ClassIconLevel.MaxScoreLevel + NumLevel);
				int curScore = ClassScores.Scores;
				if(maxScore < curScore) 
				{
						maxScore = curScore;
						PlayerPrefs.SetInt(ClassIconLevel.ScoreLevel + NumLevel, curScore);
						PlayerPrefs.SetInt(ClassIconLevel.MaxScoreLevel + NumLevel, maxScore);
				}
		
		 		int isGamePassed = PlayerPrefs.GetInt(GamePassed);
		 
				int nextLevel = NumLevel + 1;
				int openLevelNextLevel = PlayerPrefs.GetInt(ClassIconLevel.OpenLevel + nextLevel);
		 
		 		if(openLevelNextLevel == 0)// открывается только впервые
		 		{
			PlayerPrefs.SetInt(ClassIconLevel.NumLevelReadyForOpen, NumLevel + 1);
		 		}
		 		else if(NumLevel != ClassFlags.CountLevels)
		 		{
				PlayerPrefs.SetInt(ClassIconLevel.NumCurrentLevel, nextLevel);
		 		}

			ClassScores.isStopScore = true;
		}

	void ShowSliderCompleteLevel()
	{
		ClassLevelMenu.m_Instance.showSliderCompleteLevel();
	}

		void gamePassed()
		{
		}
		void disastersCountOver(object sender)
		{
				if(!isLiveEggsNo) StartCoroutine("waitLevelLose");
		}
		
		public void resetTimeWaitLose()
		{
		TimeWaitLose = 0;
		}

		IEnumerator waitLevelLose()
		{
		TimeWaitLose = 0;
				while(TimeWaitLose < 420)
				{
						yield return new WaitForFixedUpdate();

		if(ClassDynamicObjects.MaxSpeed > 0.1F)
		{
			resetTimeWaitLose();
		}
		ClassDynamicObjects.MaxSpeed = 0F;

		if(TimeWaitLose == 180 && !isLevelPassed)
		{
			Egg.StartSmehToAll();
			playSound(soundFail, 0.5F);
		}





						TimeWaitLose++;
				}
		
		if(! isLiveEggsNo)
		{
			RESET();
		}
		else
		{
				levelWinFromGame();
		}
		}
		
		static void ResetLevelObjectsStatic()
		{
				ClassBaseIconDisaster.ClearStatic();
				isMouseDown = false;
				ClassIconEpidemDisaster.IsActivateEpidem = false;
				ClassEggAnimation.ClearStaticVar();
		}
		
		#region Кнопки из Паузы
		public void NEXT_LEVEL_FROM_PAUSE()
		{
			unloadCurrentLevel();
				NumLevel++;
				AutoFade.LoadLevelByInd(NumLevel, 0.5F, 0.5F, Color.black);
		}
		#endregion 
		
		#region Кнопки из окна выиграли
		public void NEXT_LEVEL_FROM_COMPLETE()
		{
				NumLevel++;
				SELECTOR();
		}
		#endregion 
		
		public void RESET()
		{
		CountReset++;
				unloadCurrentLevel();
				AutoFade.LoadLevelByInd(NumLevel, 0.5F, 0.5F, Color.black);
		}

		public static void SHOP_COINTS()
		{
				unloadCurrentLevel();
					PlayerPrefs.SetString(ClassShopScroll.PREFS_NAME_OPEN,
			                      ClassShopScroll.COINTS);
				AutoFade.LoadLevel("Shop", 0.3F, 0.3F, Color.black, true, true);
		}

		public static void SHOP_WARDROBE()
		{
				unloadCurrentLevel();
				
				PlayerPrefs.SetString(ClassShopScroll.PREFS_NAME_OPEN,
				                      ClassShopScroll.WARDROBE);
				AutoFade.LoadLevel("Shop", 0.3F, 0.3F, Color.black, true, true);
		}

		public static void SHOP_NOADS()
		{
				unloadCurrentLevel();
				
				PlayerPrefs.SetString(ClassShopScroll.PREFS_NAME_OPEN,
				                      ClassShopScroll.REMOVEADS);
				AutoFade.LoadLevel("Shop", 0.3F, 0.3F, Color.black, true, true);
		}
		
		public void SELECTOR()
		{
				unloadCurrentLevel();
				AutoFade.LoadLevel("Selector", 0.5F, 0.5F, Color.black, true, true);
		}
		
		static void unloadCurrentLevel()
		{
				ResetLevelObjectsStatic();
		}

		#region implemented abstract members of ClassBaseGameObject
		public override void destroy ()
		{
			isMouseDown = false;
		isLiveEggsNo = false;

				NotificationCenter.getI.removeCallback(Egg.EGG_DIE, eggDiead);
				NotificationCenter.getI.removeCallback(ClassIconController.DISASTERS_COUNT_OVER, disastersCountOver);
				NotificationCenter.getI.removeCallback(ClassIconController.DISASTER_ACTION_FINISHED, disasterActionFinished);
				NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.DISASTER_START, wakeUpObjects);

				ResetLevelObjectsStatic();

				Sound.DestroyAllSounds();
				
				base.destroy ();
				
		
		}
		#endregion
		
		
		void initAudioSours()
		{
				audioOskSource1 = gameObject.AddComponent<AudioSource>();
				audioOskSource2 = gameObject.AddComponent<AudioSource>();
				audioOskSource3 = gameObject.AddComponent<AudioSource>();
				audioOskSource4 = gameObject.AddComponent<AudioSource>();
				audioOskSource5 = gameObject.AddComponent<AudioSource>();
				audioOskSource6 = gameObject.AddComponent<AudioSource>();
				audioOskSource7 = gameObject.AddComponent<AudioSource>();
				audioOskSource8 = gameObject.AddComponent<AudioSource>();
				audioOskSource9 = gameObject.AddComponent<AudioSource>();
				audioOskSource10 = gameObject.AddComponent<AudioSource>();
				
		
				arrAudio.Initialize();
				arrAudio.SetValue(audioOskSource1, 0);
				arrAudio.SetValue(audioOskSource2, 1);
				arrAudio.SetValue(audioOskSource3, 2);
				arrAudio.SetValue(audioOskSource4, 3);
				arrAudio.SetValue(audioOskSource5, 4);
				arrAudio.SetValue(audioOskSource6, 5);
				arrAudio.SetValue(audioOskSource7, 6);
				arrAudio.SetValue(audioOskSource8, 7);
				arrAudio.SetValue(audioOskSource9, 8);
				arrAudio.SetValue(audioOskSource10, 9);
		}


}
