/*
 * Story part that appears by shrinking from ten times its size to normal while fading in, instead
 * of sliding in from off screen. Awake sets the large start scale and Start makes the canvas
 * renderer fully transparent. startTween then scales x and y to 1 with ease-in-cubic while a
 * coroutine raises alpha. createFinish cancels the fade and snaps to full scale and opacity.
 */
using UnityEngine;
using System.Collections;

public class ClassPartStory4 : ClassBasePartStory
{
    public override void Start()
    {
        base.Start();

        easeType = iTween.EaseType.easeInCubic;
        cr = GetComponent<CanvasRenderer>();
        cr.SetAlpha(0f);
    }

    public override void Awake()
    {
        startScale = new Vector3(10f, 10f, 1);
    }

    public override Vector3 getPointOutOfScreen()
    {
        // Returning the current position means this part has no off-screen offset to travel from.
        return new Vector3(transform.position.x, transform.position.y, transform.position.z);
    }

    public override void startTween()
    {
        // Once ClassStory.IsFinish is set, neither the scale tween nor the fade is started.
        if (ClassStory.IsFinish)
        {
            return;
        }

        Hashtable iTweenArgs = new Hashtable();
        iTweenArgs.Add("x", 1);
        iTweenArgs.Add("y", 1);
        iTweenArgs.Add("time", timeGo);
        iTweenArgs.Add("looptype", iTween.LoopType.none);
        iTweenArgs.Add("ignoretimescale", true);
        iTweenArgs.Add("easetype", easeType);
        iTweenArgs.Add("oncomplete", "stopedInHome");
        iTween.ScaleTo(gameObject, iTweenArgs);

        StartCoroutine("setAlphaFrom0To1");
    }

    public override void createFinish()
    {
        print("ClassPartStory4 createFinish");
        base.createFinish();

        StopCoroutine("setAlphaFrom0To1");
        transform.localScale = new Vector3(1, 1, 1);
        cr.SetAlpha(1);
    }

    IEnumerator setAlphaFrom0To1()
    {
        float alpha = 0;
        // Alpha rises by 0.007 per wait of at least 0.01 seconds, so reaching full opacity takes
        // about 143 steps, roughly 1.4 seconds or longer at low frame rates.
        while (alpha <= 1)
        {
            cr.SetAlpha(alpha);
            yield return new WaitForSeconds(0.01f);
            alpha = alpha + 0.007f;

        }
    }

    private CanvasRenderer cr;
}
