using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Unity video ads. A finished rewarded ad pays 1000 coins, as ClassStartUnityAdsFromGame does,
/// unless it is the skip-level ad (the level is the reward) or the ad between levels; the result
/// goes to the callback. Nothing happens while no ad is ready.
/// </summary>
public class ClassUnityAds
{
	public static void ShowRewardedAd(System.Action<ShowResult> callback, bool isSkip, bool isInterLevel)
	{
		if (!Advertisement.IsReady())
		{
			MonoBehaviour.print("ClassUnityAds no ad ready");
			return;
		}
		ShowOptions options = new ShowOptions();
		options.resultCallback = delegate(ShowResult result)
		{
			if (result == ShowResult.Finished && !isSkip && !isInterLevel)
			{
				ClassCoins.Instance.addCoins(1000);
			}
			if (callback != null)
			{
				callback(result);
			}
		};
		Advertisement.Show(isInterLevel ? "video" : "rewardedVideo", options);
	}
}
