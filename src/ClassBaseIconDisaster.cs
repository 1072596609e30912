using UnityEngine;
using System.Collections;

/// <summary>
/// One disaster icon of the level's disaster controller.
/// </summary>
public class ClassBaseIconDisaster : MonoBehaviour
{
	public static string MOUSE_DOWN_HAPPENED = "MOUSE_DOWN_HAPPENED";
	public static string DISASTER_SELECTED = "DISASTER_SELECTED";
	public static string DISASTER_UNSELECTED = "DISASTER_UNSELECTED";
	public static string DISASTER_START = "DISASTER_START";
	public static string DISASTER_OVER = "DISASTER_OVER";

	public static ArrayList ArrIconDisasterObjClass = new ArrayList();

	public static bool IsMouseEventHappened = false;

	[HideInInspector]
	public Vector3 tempPos;

	public static void ClearStatic()
	{
	}

	public static ArrayList GetNameStartedDisasters()
	{
		return new ArrayList();
	}

	public static void TestMouseNeast(bool isWasDown)
	{
	}
}
