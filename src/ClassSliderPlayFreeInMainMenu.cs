/*
 * Main-menu promo slider that plays its animation at Start and opens store pages. On iPhone only
 * the App Store button shows, otherwise only Google Play. On both branches butIconPancho is hidden
 * and butIconSnail shown. clickButAppstore and clickButGoogle both delegate to clickIconSnail,
 * which chooses a link by platform, opens it and records the click with ClassStatistic.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassSliderPlayFreeInMainMenu : ClassBaseAnimation
{
	public Button butGooglePlay;
	public Button butAppStore;
	public Button butIconPancho;
	public Button butIconSnail;

    public override void Start()
    {
        base.Start();
        playAnimate();

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            print("ClassSliderPlayFreeInMainMenu IPhonePlayer!");

            butGooglePlay.gameObject.SetActive(false);
            butAppStore.gameObject.SetActive(true);

            butIconPancho.gameObject.SetActive(false);
            butIconSnail.gameObject.SetActive(true);
        }
        else
        {
            print("ClassSliderPlayFreeInMainMenu ANDROID!");
            butGooglePlay.gameObject.SetActive(true);
            butAppStore.gameObject.SetActive(false);

            butIconPancho.gameObject.SetActive(false);
            butIconSnail.gameObject.SetActive(true);
        }
    }

	public void clickButAppstore()
	{
		clickIconSnail();
	}
	public void clickButGoogle()
	{
		clickIconSnail();
	}

    public void clickIconSnail()
    {
        print("ClassSliderPlayFreeInMainMenu clickIconSnail " + Application.platform);

        // The App Store link is the default and only Android switches to Google Play, so any other
        // platform, the editor included, opens the App Store link.
        string url = "https://itunes.apple.com/app/id1228092649";
        if (Application.platform == RuntimePlatform.Android)
        {
            //android
            url = "https://play.google.com/store/apps/details?id=com.renvivan.pw";
        }
        Application.OpenURL(url);
        ClassStatistic.clickPWFromMainMenu();
    }

    //iconPancho
    public void clickIconPancho()
	{
		string url = "https://play.google.com/store/apps/details?id=com.renvivan.AmigoPancho1G";
		// Here Google Play is the default and only iPhone switches to the App Store link; the
		// click is recorded before the link opens.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			url = "https://itunes.apple.com/us/app/amigo-pancho/id687695808?mt=8&ign-mpt=uo%3D4";
		}
		ClassStatistic.clickPanchoFromMainMenu();
		Application.OpenURL(url);
	}
}
