/*
 * Message slider with optional OK and close buttons that moves in and out through
 * ClassBaseMenuSlider. While it is open ClassShopScroll.IsLockMove is set, and it is cleared only
 * when a close actually runs. setText fills both labels with one text and size. It also shows or
 * hides each button's image and click handling and chooses whether the slider animates in or
 * appears in place.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassSliderYesNo : ClassBaseMenuSlider
{
    public Text textFon;
    public Text textMain;
    public Button butOk;
    public Button butClose;

    public static string CLICK_OK = "CLICK_OK";
    public static string CLICK_CLOSE = "CLICK_CLOSE";

    public override void Start()
    {
        base.Start();
        ClassShopScroll.IsLockMove = true;
    }

    public void setText(string text, bool isShowOk = true, bool isShowClose = true, bool isStartWithMove = true, int fontSize = 30)
    {
        textFon.fontSize = fontSize;
        textMain.fontSize = fontSize;

        textFon.text = text;
        textMain.text = text;

        butOk.image.enabled = isShowOk;
        butClose.image.enabled = isShowClose;

        butOk.enabled = isShowOk;
        butClose.enabled = isShowClose;
        this.isStartWithMove = isStartWithMove;
    }

    private bool isStartWithMove = true;

    public override void waitABit()
    {
        if (isStartWithMove)
        {
            base.waitABit();
        }
        else
        {
            // Without the move-in, the game is paused and the slider jumps straight to (0, 0),
            // keeping z. The previous spot is kept as upPos, and stopedInCenter is called
            // directly.
            ClassBaseGameObject.SetPauseResumeGameToAll(true);

            transform.localScale = startScale;
            upPos = transform.position;
            centerPos = new Vector3 (0f, 0f, transform.position.z);
            transform.position = centerPos;

            stopedInCenter();
        }
    }

    public void clickOk()
    {
        // CLICK_OK is posted at once, while CLICK_CLOSE follows only when the close really starts,
        // which can be after the slider reaches the centre.
        NotificationCenter.getI.postNotification(CLICK_OK, this);
        clickClose();
    }

    private bool isNeedClose = false;

    /// <summary>
    /// A close request before isStopedInCenterWas is true is only remembered in isNeedClose;
    /// stopedInCenter replays it once the slider has arrived.
    /// </summary>
    public override void clickClose()
    {
        if (isStopedInCenterWas)
        {
            base.clickClose();
            NotificationCenter.getI.postNotification(CLICK_CLOSE, this);
            ClassShopScroll.IsLockMove = false;
        }
        else
        {
            isNeedClose = true;
        }
    }

    public override void stopedInCenter()
    {
        base.stopedInCenter();
        if (isNeedClose)
        {
            clickClose();
        }
    }

    public override void stopedInHome()
    {
        base.stopedInHome();
        print("ClassSliderYesNo stopedInHome");
    }
}
