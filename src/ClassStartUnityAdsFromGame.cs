/*
 * Scene object that plays a rewarded video ad on its first Update and then returns to
 * nameSceneBack. If no ad is ready, it fades back to AutoFade.NameLastLevel instead. A finished ad
 * grants 1000 coins in normal mode, or the SKIP_LEVEL achievement when IsSkip is set; skipped or
 * failed ads grant nothing. Callers set the static IsSkip and nameSceneBack before this scene
 * loads, and OnDestroy restores false and "Selector".
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ClassStartUnityAdsFromGame : MonoBehaviour
{
    public static string nameSceneBack = "Selector"; //Куда вернутся после нажатия на skip

    void Start()
    {
    }

    private bool isStart = false;
    public static bool IsSkip;
    private int countUpdates;

    void Awake()
    {
        print("ClassStartUnityAdsFromGame Awake");

    }

    // Update is called once per frame
    void Update()
    {
        if (!isStart)
        {
            // countUpdates starts at 0, so the pre-increment makes this true on the very first
            // frame, and isStart prevents a second show.
            if (++countUpdates > 0)
            {
                print("ClassStartUnityAdsFromGame GetMouseButton(0)==true");
                isStart = true;
                ShowRewardedAd();
            }
        }
    }

    /// <summary>
    /// Показывает видеорекламу
    /// </summary>
    /// <param name="callback">Callback.</param>
    public void ShowRewardedAd(System.Action<ShowResult> callback = null)
    {
        if (Advertisement.IsReady())
        {
            print("1 ClassStartUnityAdsFromGame ShowRewardedAd");
            // The ad result reaches HandleShowResult through this ShowOptions callback.
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);

        }
        else
        {
            print("2 ClassStartUnityAdsFromGame ShowRewardedAd");
            //Сюда попадает когда недоступна реклама
            //Этот метод переходит на последнюю сцену
            AutoFade.LoadLevel(AutoFade.NameLastLevel, 0.3f, 0.3f, Color.black, false, true);
        }
    }

    /// <summary>
    /// Срабатывает когда в видео-рекламе сработал callBack
    /// </summary>
    /// <param name="result">Result.</param>
    public void HandleShowResult(ShowResult result)
    {
        print("1 ClassStartUnityAdsFromGame HandleShowResult ");
        Debug.Log("!!!!!");

        // With IsSkip false only coins can be granted, and with it true only the achievement; no
        // result grants both.
        if (!IsSkip)
        {
            switch (result)
            {
                case ShowResult.Finished:
                    ClassCoins.Instance.addCoins(1000);
                    break;
                case ShowResult.Skipped:

                    break;
                case ShowResult.Failed:

                    break;
            }
        }

        if (IsSkip)
        {
            switch (result)
            {
                case ShowResult.Finished:
                    ClassAchievements.MakeAchiByName(ClassAchievements.SKIP_LEVEL); //Достижение
                    break;
                case ShowResult.Skipped:

                    break;
                case ShowResult.Failed:

                    break;
            }
        }

        print("2 ClassStartUnityAdsFromGame HandleShowResult ");
        // Every result, Skipped and Failed included, ends by loading nameSceneBack immediately
        // rather than with a fade.
        AutoFade.LoadLevelNow(nameSceneBack);
    }

    /// <summary>
    /// Удаляется само применяется внутри класса
    /// </summary>
    void OnDestroy()
    {
        IsSkip = false;
        nameSceneBack = "Selector";
    }
}
