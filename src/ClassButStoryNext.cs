using UnityEngine;

/// <summary>
/// The story's Next button.
/// </summary>
public class ClassButStoryNext : MonoBehaviour
{
	public static bool IsBtnPress = false;
}
