using UnityEngine;

/// <summary>
/// The level selector's scroller.
/// </summary>
public class ClassSelectorScroll : MonoBehaviour
{
	public static ClassSelectorScroll SelectorScroll = null;

	[HideInInspector]
	public bool isMoveWas;

	public void goNewPosY(float y)
	{
	}

	public void clickOnIconLevel()
	{
	}
}
