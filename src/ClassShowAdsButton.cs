/*
 * Ad button that is active only when ClassFlags.IsShowButtonsSeeAds is set. Outside kids mode,
 * each frame copies Advertisement.IsReady into the button's interactable state and runs or freezes
 * its Animator to match. In kids mode the Animator is destroyed in Start and Update returns early.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class ClassShowAdsButton : ClassButtonAds
{

    public Button but;
    public float yMoveUp = 0.4f;

    // Use this for initialization
    public override void Start()
    {
        base.Start();
        gameObject.SetActive(ClassFlags.IsShowButtonsSeeAds);
        butAnimation();

        if (ClassFlags.IsKids)
        {
            DestroyObject(GetComponent<Animator>());
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (ClassFlags.IsKids)
        {
            return;
        }
        // Writing only when the two values differ means the Animator speed changes just on
        // transitions.
        if (but.interactable != Advertisement.IsReady())
        {
            but.interactable = Advertisement.IsReady();
            if (GetComponent<Animator>() != null)
            {
                if (but.interactable)
                {
                    GetComponent<Animator>().speed = 1f;
                }
                else
                {
                    GetComponent<Animator>().speed = 0f;
                }
            }
        }
    }

    private void butAnimation()
    {
        if (!but.interactable)
        {
            return;
        }
        if (ClassFlags.IsKids)
        {
            return;
        }
        float yy = yMoveUp;
        if (!Advertisement.IsReady())
        {
            yy = 0;
        }
        // The oncomplete target is butAnimation itself, so a 1.5-second punch repeats after each
        // 3-second delay. y is 0 while no ad is ready, which keeps the loop going without
        // movement. The loop ends once the button is not interactable when butAnimation runs.
        iTween.PunchPosition(gameObject, iTween.Hash("y", yy, "time", 1.5f, "oncomplete", "butAnimation", "delay", 3));
    }
}
