using UnityEngine;

/// <summary>
/// The level's disaster controller (the disasterControler prefab): lays its icons in a column on the
/// left of the screen and hears when a launched disaster ends.
/// </summary>
public class ClassIconController : MonoBehaviour
{
	public static string DISASTERS_COUNT_OVER = "DISASTERS_COUNT_OVER";
	public static string DISASTER_ACTION_FINISHED = "DISASTER_ACTION_FINISHED";

	public static ClassIconController IconController = null;

	/// <summary>
	/// The icons' right edge, in world units.
	/// </summary>
	public static float RightXIcons;

	/// <summary>
	/// The wind's direction: 1 blows to the left, -1 to the right.
	/// </summary>
	public static float coursVeter = 1f;

	/// <summary>
	/// Distance between the icons' centres, in world units.
	/// </summary>
	public float stepIcons = 0.9f;

	void Awake()
	{
		IconController = this;
	}

	void Start()
	{
		float halfHeight = Camera.main.orthographicSize;
		float left = -halfHeight * Screen.width / Screen.height;
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).position = new Vector3(left + stepIcons * 0.6f, halfHeight - stepIcons * (i + 0.6f), 0f);
		}
		RightXIcons = left + stepIcons * 1.1f;
		NotificationCenter.getI.addCallback(ClassBaseIconDisaster.DISASTER_OVER, disasterOver);
	}

	public GameObject getIcon(int index)
	{
		return transform.GetChild(index).gameObject;
	}

	public bool getIsExistsWorkedDisaster()
	{
		foreach (ClassBaseIconDisaster icon in ClassBaseIconDisaster.ArrIconDisasterObjClass)
		{
			if (icon.isWorking)
			{
				return true;
			}
		}
		return false;
	}

	public void stopAllDisastersIfLevelPassed()
	{
		foreach (ClassBaseIconDisaster icon in ClassBaseIconDisaster.ArrIconDisasterObjClass.ToArray())
		{
			if (icon.isWorking)
			{
				icon.stopDisaster();
			}
		}
	}

	/// <summary>
	/// A launched disaster has ended; once no icon has a launch left and none acts, the launches are over.
	/// </summary>
	void disasterOver(object sender)
	{
		NotificationCenter.getI.postNotification(DISASTER_ACTION_FINISHED, gameObject);
		foreach (ClassBaseIconDisaster icon in ClassBaseIconDisaster.ArrIconDisasterObjClass)
		{
			if (icon.isWorking || icon.countStart > 0)
			{
				return;
			}
		}
		NotificationCenter.getI.postNotification(DISASTERS_COUNT_OVER, gameObject);
	}

	void OnDestroy()
	{
		NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.DISASTER_OVER, disasterOver);
	}
}
