/*
 * Static entry point for a yes/no message. Show instantiates the "sliderYesNo" resource only when
 * SliderYesNoMain is null, keeps it there, and forwards text and options to the ClassSliderYesNo
 * at Canvas/PanelMove. A positive timeWaitToClose starts a countdown that calls Close, which does
 * nothing when no slider exists. OnDestroy clears the static, so the next Show builds a new
 * slider.
 */
using UnityEngine;
using System.Collections;

public class ClassSliderYesNoMain : MonoBehaviour
{
    public static ClassSliderYesNoMain SliderYesNoMain = null;

    public static void Show(string text, bool isShowOk = true, bool isShowClose = true, bool isStartWithMove = true, int timeWaitToClose = 0, int fontSize = 30)
    {
        if (SliderYesNoMain == null)
        {
            GameObject sliderYesNo = (GameObject)Instantiate(Resources.Load("sliderYesNo"));
            SliderYesNoMain = sliderYesNo.GetComponent<ClassSliderYesNoMain>();
        }
        SliderYesNoMain.setText(text, isShowOk, isShowClose, isStartWithMove, fontSize);
        // Zero or a negative value leaves the slider open until Close or its own close button.
        if (timeWaitToClose > 0)
        {
            SliderYesNoMain.startAutimaticClose(timeWaitToClose);
        }
    }

    private void startAutimaticClose(int timeWaitToClose)
    {
        StartCoroutine("waitClose", timeWaitToClose);
    }

    IEnumerator waitClose(int timeWaitToClose)
    {
        // A real-time wait keeps counting while timeScale is 0, for example during a game pause.
        yield return new WaitForSecondsRealtime(timeWaitToClose);
        Close();
    }

    public static void Close()
    {
        if (SliderYesNoMain != null)
        {
            SliderYesNoMain.close();
        }
    }

    private void setText(string text, bool isShowOk = true, bool isShowClose = true, bool isStartWithMove = true, int fontSize = 30)
    {
        // Requires a Canvas child with a PanelMove child holding ClassSliderYesNo; a missing child
        // makes the chained call throw a NullReferenceException.
        transform.Find("Canvas").Find("PanelMove").GetComponent<ClassSliderYesNo>().setText(text, isShowOk, isShowClose, isStartWithMove, fontSize);
    }

    private void close()
    {
        transform.Find("Canvas").Find("PanelMove").GetComponent<ClassSliderYesNo>().clickClose();
    }

    void OnDestroy()
    {
        print("ClassSliderYesNoMain OnDestroy");
        SliderYesNoMain = null;
    }
}
