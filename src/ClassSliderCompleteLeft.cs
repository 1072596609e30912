/*
 * A left-side variant of the level-complete slide-in panel that starts ten frames after the base
 * timing. It shows the store button for the current platform, and it opens the store pages for two
 * other apps while logging each tap in ClassStatistic.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;

public class ClassSliderCompleteLeft : ClassSliderCompleteRight {

    public Button butGooglePlay;
    public Button butAppStore;
    public Button butIconPancho;
    public Button butIconSnail;

    public override void Start()
    {
        base.Start();
        // The base Update counts up from here, so waitABit fires at 2 after 12 frames and the
        // slide-in at 30 after 40, which is ten frames later than a panel that starts at 0.
        timerStart = -10;

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            butGooglePlay.gameObject.SetActive(false);
            butAppStore.gameObject.SetActive(true);

            butIconPancho.gameObject.SetActive(false);
            butIconSnail.gameObject.SetActive(true);
        }
        else
        {
            butGooglePlay.gameObject.SetActive(true);
            butAppStore.gameObject.SetActive(false);

            // Both platform branches hide butIconPancho and show butIconSnail.
            butIconPancho.gameObject.SetActive(false);
            butIconSnail.gameObject.SetActive(true);
        }
        
        // An inactive object gets no Update, so the panel never slides in when the flag is off.
        gameObject.SetActive(ClassFlags.IsShowButtonsSeeAds);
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
        string store;
        store = "https://itunes.apple.com/app/id1228092649";
        // Any platform other than Android, including the editor, keeps the iOS store page.
        if (Application.platform == RuntimePlatform.Android)
        {
            store = "https://play.google.com/store/apps/details?id=com.renvivan.pw";
        }
        Application.OpenURL(store);
        ClassStatistic.clickPWFromInterLevel();
    }

    public void clickIconPancho()
    {
        print("ClassSliderCompleteLeft clickSnailAppstore");
        string store = "https://play.google.com/store/apps/details?id=com.renvivan.AmigoPancho1G";
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            store = "https://itunes.apple.com/us/app/amigo-pancho/id687695808?mt=8&ign-mpt=uo%3D4";
        }
        ClassStatistic.clickPanchoFromInterLevel();
        Application.OpenURL(store);
    }

    public override Vector3 getPointOutOfScreen()
    {
        float allX = GetComponent<RectTransform>().rect.size.x / 100f;
        float posX = -allX;
        return new Vector3(posX, transform.position.y, transform.position.z);
    }

    public override void Update()
    {
        base.Update();

    }

    public override void destroy()
    {
        base.destroy();
    }
}
