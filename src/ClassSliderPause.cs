/*
 * A pause panel that pauses every ClassBaseGameObject and hides the level menu buttons while it is
 * open; each action resumes or navigates through ClassLevelController. The game resumes when the
 * panel returns home, or before leaving for the selector, wardrobe or coin shop.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ClassSliderPause : ClassBaseMenuSlider
{

    /// <summary>
    /// The level the player was on when leaving for the wardrobe or coin shop from this panel; it
    /// stays 0 until then.
    /// </summary>
    public static int NumLevelIfWardrobeFromGame = 0;

    public Text debugConsol;
    public GameObject coinsCounter;

    public override void Start()
    {
        base.Start();
        debugConsol.gameObject.SetActive(ClassFlags.IsShowDebug);

        ClassBaseGameObject.SetPauseResumeGameToAll(true);

        ClassLevelMenu.HideShowAllButtons(false);
        coinsCounter.SetActive(false);

        debugConsol.text += "\n- ClassSliderPause Start";
    }

    public override void clickClose()
    {
        base.clickClose();
        Sound.Play(audioSours, soundClick, 1, false, false, true);
        coinsCounter.SetActive(false);
        ClassLevelMenu.HideShowAllButtons(true);
    }

    public override void stopedInHome()
    {
        ClassBaseGameObject.SetPauseResumeGameToAll(false);
        base.stopedInHome();
    }

    public override void stopedInCenter()
    {
        base.stopedInCenter();
        // The coin counter is shown only once the panel has reached center.
        coinsCounter.SetActive(true);
    }

    public void clickSelector()
    {
        Sound.Play(audioSours, soundClick, 1, false, false, true);
        ClassBaseGameObject.SetPauseResumeGameToAll(false);
        ClassLevelController.LevelController.SELECTOR();
    }

    public void clickReset()
    {
        Sound.Play(audioSours, soundClick, 1, false, false, true);
        // Unlike selector, wardrobe and shop, reset does not call SetPauseResumeGameToAll(false)
        // here.
        ClassLevelController.LevelController.RESET();
    }

    public void clickWardrobe()
    {
        Sound.Play(audioSours, soundClick, 1, false, false, true);
        // Stored before the scene switch, so it is set whenever the wardrobe is entered from this
        // panel.
        NumLevelIfWardrobeFromGame = ClassLevelController.NumLevel;
        ClassBaseGameObject.SetPauseResumeGameToAll(false);
        ClassLevelController.SHOP_WARDROBE();
    }

    public void clickShopCoins()
    {
        Sound.Play(audioSours, soundClick, 1, false, false, true);
        NumLevelIfWardrobeFromGame = ClassLevelController.NumLevel;
        ClassBaseGameObject.SetPauseResumeGameToAll(false);
        ClassLevelController.SHOP_COINTS();
    }

    public void clickRate()
    {
        Sound.Play(audioSours, soundClick, 1, false, false, true);
        print("ClassSliderPause rate");

        string store;
        store = "https://itunes.apple.com/us/app/disaster-will-strike/id1127271549";
        // Android gets the Play page; every other platform, including the editor, gets the iOS
        // page.
        if (Application.platform == RuntimePlatform.Android)
        {
            store = "https://play.google.com/store/apps/details?id=com.renvivan.dws";
        }
        Application.OpenURL(store);
    }

    public void clickNextFromPause()
    {
        Sound.Play(audioSours, soundClick, 1, false, false, true);
        ClassLevelController.LevelController.NEXT_LEVEL_FROM_PAUSE();
    }

    public override void destroy()
    {
        base.destroy();
    }
}
