/*
 * Shows the level-number banner on levels above 1 and deactivates it on level 1. The banner leaves
 * after about 149 fixed steps or when a DISASTER_SELECTED notification arrives, whichever comes
 * first. startAlpha0 unsubscribes and stops the timer, tweens the object upward over 2 seconds
 * ignoring time scale, and destroys it when the tween completes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ClassNumLevel : MonoBehaviour
{


    void Start()
    {
        if (ClassLevelController.NumLevel > 1)
        {
            StartCoroutine("waitBeforHideNumLevel");
            NotificationCenter.getI.addCallback(ClassBaseIconDisaster.DISASTER_SELECTED, startAlpha0);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    IEnumerator waitBeforHideNumLevel()
    {
        // t runs from 1 to 149, so the delay is 149 fixed-update waits and follows the physics
        // step rate.
        for (int t = 1; t < 150; t++)
        {
            yield return new WaitForFixedUpdate();
        }
        startAlpha0(null);
    }

    public void startAlpha0(Object sender = null)
    {
        NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.DISASTER_SELECTED, startAlpha0);
        StopCoroutine("waitBeforHideNumLevel");

        Hashtable iTweenArgs = new Hashtable();
        // Multiplying y by 1.33 scales it away from zero: a banner at y 3 ends near 4, while one
        // below zero would move further down.
        iTweenArgs.Add("position", new Vector3(transform.position.x, transform.position.y * 1.33f, transform.position.z));
        iTweenArgs.Add("time", 2f);
        iTweenArgs.Add("looptype", iTween.LoopType.none);
        iTweenArgs.Add("ignoretimescale", true);
        iTweenArgs.Add("oncomplete", "stopedInCenter");
        iTween.MoveTo(gameObject, iTweenArgs);
    }

    private void stopedInCenter()
    {
        DestroyObject(gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Unsubscribing here stops the notification centre from calling startAlpha0 on a destroyed
    /// object.
    /// </summary>
    void OnDestroy()
    {
        NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.DISASTER_SELECTED, startAlpha0);
        StopCoroutine("waitBeforHideNumLevel");
    }
}
