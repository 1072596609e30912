using UnityEngine;

/// <summary>
/// The level's disaster controller.
/// </summary>
public class ClassIconController : MonoBehaviour
{
	public static string DISASTERS_COUNT_OVER = "DISASTERS_COUNT_OVER";
	public static string DISASTER_ACTION_FINISHED = "DISASTER_ACTION_FINISHED";

	public static ClassIconController IconController = null;

	public static float RightXIcons;

	public static float coursVeter = 1f;

	public GameObject getIcon(int index)
	{
		return null;
	}

	public bool getIsExistsWorkedDisaster()
	{
		return false;
	}

	public void stopAllDisastersIfLevelPassed()
	{
	}
}
