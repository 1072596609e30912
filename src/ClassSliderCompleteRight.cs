/*
 * A base for panels that pop in after a level. Awake hides the panel at zero scale; on Update
 * frame 2 it is restored and moved off-screen, and on frame 30 it is tweened back to its original
 * position.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ClassSliderCompleteRight : ClassBaseGameObject {

    protected Vector3 startScale;
    protected int timerStart;
    protected Vector3 centerPos;
    protected float speedMove;

    public override void Start()
    {
        base.Start();
        timerStart = 0;
        speedMove = 0.9f;
    }

    void Awake()
    {
        startScale = transform.localScale;
        // Zero scale keeps the panel invisible until waitABit restores startScale.
        transform.localScale = new Vector3(0, 0, 0);
    }

    public virtual Vector3 getPointOutOfScreen()
    {

        float allX = GetComponent<RectTransform>().rect.size.x / 100f;
        float posX = worldScreenSize.x + allX / 2f;
        return new Vector3(posX, transform.position.y, transform.position.z);
    }

    public void waitABit()
    {
        transform.localScale = startScale;

        // The layout position becomes the tween target before the panel is moved away.
        centerPos = transform.position;
        transform.position = getPointOutOfScreen();
    }

    public void startMoveToCenter()
    {

        // In kids mode the panel stays off-screen.
        if (ClassFlags.IsKids) return;

        ClassLevelMenu.HideShowAllButtons(false);

        Hashtable args = new Hashtable();
        args.Add("position", centerPos);
        args.Add("time", speedMove);
        args.Add("looptype", iTween.LoopType.none);
        // The tween runs even when the time scale is zero, and on completion iTween calls
        // stopedInCenter on this object.
        args.Add("ignoretimescale", true);
        args.Add("oncomplete", "stopedInCenter");
        iTween.MoveTo(gameObject, args);

    }

    public override void removeFirstIfOutOfScreen()
    {

    }

    public override void Update()
    {
        base.Update();

        timerStart++;

        if (timerStart == 2)
        {
            waitABit();
        }

        if (timerStart == 2 + 28)
        {
            startMoveToCenter();
        }
    }

    public void clickAds()
    {
        ClassUnityAds.ShowRewardedAd(null, false, false);
    }
}
