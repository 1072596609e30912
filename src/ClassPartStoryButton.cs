/*
 * Story part for a button that drops in from above with a bounce and then keeps punching upward.
 * Start clears IsButtonStartMove, and startTween sets it once the tween begins. When the
 * PlayerPrefs key ClassIconLevel.IsStoryWas holds 1, pauseStart becomes 1 second. createFinish
 * simply starts the tween.
 */
using UnityEngine;

public class ClassPartStoryButton : ClassBasePartStory
{
    public static bool IsButtonStartMove = false;

    public override void Start()
    {
        base.Start();
        IsButtonStartMove = false;
        easeType = iTween.EaseType.easeOutBounce;
        if (PlayerPrefs.GetInt(ClassIconLevel.IsStoryWas) == 1)
        {
            pauseStart = 1f;
        }
    }

    private float selfHeight;
    public override Vector3 getPointOutOfScreen()
    {
        selfHeight = GetComponent<RectTransform>().rect.size.y / 100f;
        float yy = worldScreenSize.y + (selfHeight * 1.2f);
        return new Vector3(transform.position.x, yy, transform.position.z);
    }

    public override void stopedInHome()
    {
        base.stopedInHome();
        // The oncomplete target is stopedInHome itself, so the 1.5-second punch after a 4-second
        // delay repeats for as long as the object exists.
        iTween.PunchPosition(gameObject, iTween.Hash("y", 1, "time", 1.5f, "oncomplete", "stopedInHome", "delay", 4));
    }

    public override void createFinish()
    {
        startTween();
    }

    public override void startTween()
    {
        base.startTween();
        IsButtonStartMove = true;
    }
}
