/*
 * Level-select icon that mirrors per-level progress kept in PlayerPrefs, with keys built by
 * appending the level number, e.g. OpenLevel3. Start resets the icon to closed, then loadShareData
 * reapplies the saved open, current, passed and score state. Every started icon joins a static
 * list used to clear or find the current level. A click loads the Story scene for level 1 and the
 * scene at build index numLevel otherwise. A level flagged ready to open plays a fanfare and opens
 * itself 1.2 seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class ClassIconLevel: ClassBaseGameObject {

	public static string OpenLevel = "OpenLevel";
	public static string IsStoryWas = "IsStoryWas";
	public static string NumCurrentLevel = "NumCurrentLevel";
	public static string PassedLevel = "PassedLevel";
	public static string NoSkipLevel = "NoSkipLevel";
	public static string ScoreLevel = "ScoreLevel";
    public static string MaxScoreLevel = "MaxScoreLevel";
    public static string NumLevelReadyForOpen = "NumLevelReadyForOpen";
    public static string IS_GAMEOVER = "IS_GAMEOVER";
    public static string MAX_LEVELS = "MAX_LEVELS";


    public int numLevel;
    
	private bool isOpen;
	private bool isOpenTemp;
	private int isPassed;
	private bool isCurrent;
	
	public Text scoreText;
	
	public GameObject picClose;
	public GameObject picCurrent;
	public GameObject picSvet;
	public Button butOpen;
	public Button butPassed;
	
	public Text textLevelOpen;
	public Text textLevelPassed;

	public AudioClip soundFanFar;
	public AudioClip soundOpenNext;
    public AudioClip soundGameOver;
	[HideInInspector]
	public AudioSource audioSours;

	
	public override void Start () {

		base.Start ();

		audioSours = gameObject.AddComponent<AudioSource>();

		textLevelOpen.text = numLevel.ToString();
		textLevelPassed.text = numLevel.ToString();
		picCurrent.SetActive(false);
		picSvet.SetActive(false);
		
		close ();
		
		loadShareData ();

        ArrIcons.Add(this);
	}
	
	private void loadShareData () {
		int isOpenL = PlayerPrefs.GetInt(OpenLevel+numLevel);
		// Level 1 always counts as open, so it is open even on a fresh save.
		if (isOpenL == 1 || numLevel == 1) {
			open ();
			
			int numCurLevel = PlayerPrefs.GetInt(NumCurrentLevel);
			if (numLevel == numCurLevel) {
				setCurrent();
			}
			
			isPassed = PlayerPrefs.GetInt(PassedLevel+numLevel);
			if (isPassed == 1) {
				setPassed ();
			}
			// Runs after setPassed, so a passed level without its NoSkipLevel flag reverts to the
			// closed look.
			testSkipLevel();
			
			int score = PlayerPrefs.GetInt(ScoreLevel+numLevel);
			if (score > 0) {
				scoreText.text = score.ToString();
			} else {
				scoreText.enabled = false;
			}
			
		} else {
			
			close ();

		    // Defaults to 0 when unset, so no level matches until some level number is stored.
		    int numLevelReadyForOpen = PlayerPrefs.GetInt(NumLevelReadyForOpen);
            if (numLevelReadyForOpen == numLevel) {
                Sound.Play(audioSours, soundFanFar, 2.0f, false, false, true);

                Invoke("openReadyLelel", 1.2f);
            }
			
		}
	}
	
	public void open () {
		// The guard skips repeated work; close clears isOpen first so that openTemp can reopen the
		// icon.
		if (!isOpen) {
			butOpen.gameObject.SetActive(true);
			picSvet.SetActive(true);
			butPassed.gameObject.SetActive(false);
			picClose.SetActive(false);
			textLevelOpen.enabled = true;
			textLevelPassed.enabled = true;
			PlayerPrefs.SetInt(OpenLevel+numLevel, 1);
			isOpen = true;
		}
	}
	
	public void setPassed () {
		butPassed.gameObject.SetActive(true);
		butOpen.gameObject.SetActive(false);
		picSvet.SetActive(false);
		picClose.SetActive(false);
		textLevelOpen.enabled = true;
		textLevelPassed.enabled = true;
		
		PlayerPrefs.SetInt(PassedLevel+numLevel, 1);

	    // The MAX_LEVELS check means the game-over music and the IS_GAMEOVER flag happen once:
	    // after the first pass of the last level, both keys record it.
	    if (numLevel == ClassFlags.CountLevels && PlayerPrefs.GetInt(MAX_LEVELS) != ClassFlags.CountLevels) {
	        ClassMusic.PlayMusic(soundGameOver, 1f, false);
	        PlayerPrefs.SetInt(IS_GAMEOVER, 1);
            PlayerPrefs.SetInt(MAX_LEVELS, ClassFlags.CountLevels);
	    }

    }
	
	public void close () {
		picClose.SetActive(true);
		butOpen.gameObject.SetActive(false);
		picSvet.SetActive(false);
		butPassed.gameObject.SetActive(false);
		textLevelOpen.enabled = false;
		textLevelPassed.enabled = false;
		scoreText.enabled = false;
		isOpen = false;
		// With IsOpenAllLevels on, openTemp immediately shows every closed icon as open and
		// passed.
		if (ClassFlags.IsOpenAllLevels) {
			openTemp ();
		}
		
	}
	
	public void setCurrent () {
		
		int numCurLevel = PlayerPrefs.GetInt(NumCurrentLevel);
		// During load the stored number already equals numLevel, so other icons are left alone;
		// otherwise every icon in the list, this one included, is cleared first.
		if (numCurLevel != numLevel) {
			CancelCurrent ();
		}
		PlayerPrefs.SetInt(NumCurrentLevel, numLevel);
		picCurrent.SetActive(true);
		picSvet.SetActive(true);
		isCurrent = true;
	}
	
	public void setUncurrent () {
		picCurrent.SetActive(false);
		picSvet.SetActive(false);
		isCurrent = false;
	}
	
	public static void CancelCurrent () {
		foreach (ClassIconLevel icon in ArrIcons) {
			icon.setUncurrent ();
		}
	}

	public static float GetCurrentPositionY () {
		
		// Returns the first current icon's y, or 0 if no icon is current.
		foreach (ClassIconLevel icon in ArrIcons) {
			if (icon.isCurrent) {
				return icon.transform.position.y;
			}
			
		}
		return 0;
	}
	
	
	private void openTemp () {
		open ();
		// setPassed also writes the PassedLevel flag, so this display persists as saved progress.
		setPassed();
		textLevelOpen.enabled = true;
		textLevelPassed.enabled = true;
		
		isOpenTemp = true;
		isOpen = true;
		
		PlayerPrefs.SetInt(NoSkipLevel+numLevel, 1);
	}
	
	private void testSkipLevel () {
		// A passed level never given the NoSkipLevel flag is drawn closed but keeps its numbers
		// and isOpenTemp, so clickSelect still accepts it.
		if (isPassed == 1 && PlayerPrefs.GetInt(NoSkipLevel+numLevel) == 0) {
			close ();
			textLevelOpen.enabled = true;
			textLevelPassed.enabled = true;
			isOpenTemp = true;
		}
	}
	
	public static bool GetIsLevelOpen (int numberLevel) {
		int isOpenL = PlayerPrefs.GetInt(OpenLevel+numberLevel);
		if (isOpenL == 1) {
			return true;
		}
		return false;
	}
	
	public static bool GetIsLevelPassed (int numberLevel) {
		int isPassed = PlayerPrefs.GetInt(PassedLevel+numberLevel);
		if (isPassed == 1) {
			return true;
		}
		return false;
	}

    private void openReadyLelel () {
        // Clears the flag first so the fanfare and the opening happen only once.
        PlayerPrefs.SetInt(NumLevelReadyForOpen, 0);
        open();
        setCurrent();
        ClassSelectorScroll.SelectorScroll.goNewPosY(transform.position.y);
    }

    /// <summary>
    /// Empty override so the base implementation does not run for level icons.
    /// </summary>
    public override void removeFirstIfOutOfScreen () {
    }

    private static System.Collections.ArrayList ArrIcons = new System.Collections.ArrayList();

    public void clickSelect () {
		
		// A click that ends a scroll drag is ignored.
		if (ClassSelectorScroll.SelectorScroll.isMoveWas) {
			return;
		}
		
		if (!isOpen && !isOpenTemp) {
			return;
		}
		
		ClassSelectorScroll.SelectorScroll.clickOnIconLevel ();
		
		if (numLevel == 1) {
		    AutoFade.LoadLevel("Story", 0.5f, 0.5f, Color.black, true, true);
		} else {
		    // Levels after the first load the scene whose build index equals numLevel.
		    AutoFade.LoadLevelByInd(numLevel, 0.5f, 0.5f, Color.black);
			
		}
		
	}

    public override void destroy() {
        // Keeps the static list from holding destroyed icons.
        ArrIcons.Remove(this);
        base.destroy();
    }
	
}
