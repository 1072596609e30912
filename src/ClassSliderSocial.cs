/*
 * A social menu slider whose buttons open fixed external pages.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassSliderSocial : ClassBaseMenuSlider {

    public override void Start()
    {
        base.Start();
    }

    public void clickFacebook()
    {
        print("ClassSliderSocial facebook");
        Application.OpenURL("https://m.facebook.com/RenvivanGames/");
    }

    public void clickTwitter()
    {
        print("ClassSliderSocial twitter");
        Application.OpenURL("https://mobile.twitter.com/RenvivanGames/");
    }

    public void clickSharing()
    {
    }

    public void clickRenvivan()
    {
        print("ClassSliderSocial renvivan");
        Application.OpenURL("http://renvivan.com/");
    }

    public void clickRategame()
    {
        print("ClassSliderSocial rategame");
        // Android opens the Play page; any other platform, including the editor, opens the iOS
        // page.
        string store = "https://itunes.apple.com/us/app/disaster-will-strike/id1127271549";
        if (Application.platform == RuntimePlatform.Android)
        {
            store = "https://play.google.com/store/apps/details?id=com.renvivan.dws";
        }
        Application.OpenURL(store);
    }
}
