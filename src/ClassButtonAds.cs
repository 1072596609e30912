using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// A button that shows a rewarded ad for coins: a press opens the ad scene
/// (ClassStartUnityAdsFromGame), which pays and comes back to this scene.
/// </summary>
public class ClassButtonAds : MonoBehaviour
{
	public virtual void Start()
	{
		GetComponent<Button>().onClick.AddListener(clickAds);
	}

	public void clickAds()
	{
		ClassStartUnityAdsFromGame.nameSceneBack = SceneManager.GetActiveScene().name;
		AutoFade.LoadLevelNow("UnityAds");
	}
}
