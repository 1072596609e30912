using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Rewarded Unity ads.
/// </summary>
public class ClassUnityAds
{
	public static void ShowRewardedAd(System.Action<ShowResult> callback, bool isSkip, bool isInterLevel)
	{
	}
}
