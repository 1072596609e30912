/*
 * A settings panel that shows the version and build and reacts to four click handlers. Once all
 * four have been clicked, every level is unlocked. Ten clicks on the third toggle the debug flag,
 * and ten on the fourth toggle the clear-progress button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ClassSliderSettings : ClassBaseMenuSlider
{

    public static string SHOW_DEBUG = "SHOW_DEBUG";

    public GameObject butCredits;
    public Button butClear;
    public Text textVer;
    public Text build;

    /// <summary>
    /// These flags are set and never cleared here, so the four clicks can come in any order and
    /// over any span of time.
    /// </summary>
    bool isClick_1;
    bool isClick_2;
    bool isClick_3;
    bool isClick_4;

    int countClickClear;
    int countClickDebug;

    public override void Start()
    {
        base.Start();
        textVer.text = "v" + ClassFlags.version;
        build.text = "b"+ ClassFlags.build;
    }

    void clickCredits()
    {
        AutoFade.LoadLevel("Credits", 0.5f, 0.5f, Color.black, true, true);
    }

    public void onClickClearProgress()
    {
        Instantiate(Resources.Load("sliderClearProgress"));
    }

    public void click_1()
    {
        isClick_1 = true;
        testClick();
    }
    public void click_2()
    {
        isClick_2 = true;
        testClick();
    }
    public void click_3()
    {
        isClick_3 = true;
        testClick();

        // Counts only click_3 taps; on the tenth it flips and saves the debug flag, resets the
        // count, and closes the panel.
        if (++countClickDebug == 10)
        {
            ClassFlags.IsShowDebug = !ClassFlags.IsShowDebug;
            PlayerPrefs.SetInt(SHOW_DEBUG, ClassFlags.IsShowDebug ? 1 : 0);
            countClickDebug = 0;
            clickClose();
        }
    }
    public void click_4()
    {
        isClick_4 = true;
        testClick();

        if (++countClickClear == 10)
        {
            butClear.gameObject.SetActive(!butClear.IsActive());
            countClickClear = 0;
        }
    }

    void testClick()
    {
        print("ClassSliderSettings testClick");

        if (isClick_1 && isClick_2 && isClick_3 && isClick_4)
        {
            // The loop starts at 1 and stops below CountLevels; for example, CountLevels 100
            // writes the OpenLevel, NoSkipLevel and PassedLevel keys for levels 1 to 99.
            for (int i = 1; i < ClassFlags.CountLevels; i++)
            {
                PlayerPrefs.SetInt(ClassIconLevel.OpenLevel + i, 1);
                PlayerPrefs.SetInt(ClassIconLevel.NoSkipLevel + i, 1);
                PlayerPrefs.SetInt(ClassIconLevel.PassedLevel + i, 1);
            }
            clickClose();
        }
    }

}
