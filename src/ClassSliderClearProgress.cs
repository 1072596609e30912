using UnityEngine;

/// <summary>
/// On the clear-progress dialog: its OK deletes the saved level progress. Coins, looks, purchases,
/// the sound and music toggles and the achievements stay.
/// </summary>
public class ClassSliderClearProgress : MonoBehaviour {
	void Start () {
		NotificationCenter.getI.addCallback(ClassSliderYesNo.CLICK_OK, clearProgress);
	}

	void clearProgress (Object sender) {
		for (int i = 1; i <= ClassFlags.CountLevels; i++) {
			PlayerPrefs.DeleteKey(ClassIconLevel.OpenLevel + i);
			PlayerPrefs.DeleteKey(ClassIconLevel.NoSkipLevel + i);
			PlayerPrefs.DeleteKey(ClassIconLevel.PassedLevel + i);
			PlayerPrefs.DeleteKey(ClassIconLevel.ScoreLevel + i);
			PlayerPrefs.DeleteKey(ClassIconLevel.MaxScoreLevel + i);
		}
		PlayerPrefs.DeleteKey(ClassIconLevel.NumCurrentLevel);
		PlayerPrefs.DeleteKey(ClassIconLevel.NumLevelReadyForOpen);
		PlayerPrefs.DeleteKey(ClassLevelController.GamePassed);
		PlayerPrefs.DeleteKey(ClassIconLevel.MAX_LEVELS);
		PlayerPrefs.DeleteKey(ClassIconLevel.IS_GAMEOVER);
	}

	void OnDestroy () {
		NotificationCenter.getI.removeCallback(ClassSliderYesNo.CLICK_OK, clearProgress);
	}
}
