using UnityEngine;

/// <summary>
/// The story's Next button: a press records that the story was seen, so the next visit's button
/// waits longer, and fades to level 1. IsBtnPress tells ClassStory that the press was on the button,
/// so the story is not skipped meanwhile.
/// </summary>
public class ClassButStoryNext : MonoBehaviour
{
	public static bool IsBtnPress = false;

	public void clickNext()
	{
		IsBtnPress = true;
		PlayerPrefs.SetInt(ClassIconLevel.IsStoryWas, 1);
		AutoFade.LoadLevelByInd(1, 0.5f, 0.5f, Color.black);
	}

	void OnDestroy()
	{
		IsBtnPress = false;
	}
}
