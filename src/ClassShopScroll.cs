using UnityEngine;

/// <summary>
/// The shop's tabs and scroller.
/// </summary>
public class ClassShopScroll : MonoBehaviour
{
	public static string COINTS = "COINTS";
	public static string WARDROBE = "WARDROBE";
	public static string REMOVEADS = "REMOVEADS";
	public static string PREFS_NAME_OPEN = "PREFS_NAME_OPEN";
	public static string WARDROBE_SELECTED_WAS = "WARDROBE_SELECTED_WAS";

	public static bool IsLockMove = false;
	public static bool IsWasMove = false;

	public static ClassShopScroll ShopScroll = null;

	[HideInInspector]
	public string nameOpenMode = string.Empty;

	public void clickCoints(bool isFromWardrobe)
	{
	}

	public void clickOnIconSlider()
	{
	}

	public void findNeedsIcon()
	{
	}
}
