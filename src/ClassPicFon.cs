/*
 * Level background image that picks its sprite by level number and can flash by brightening the
 * image material's colour. Start registers the static PicFon used by StartFlash and resets the
 * tint to white. changeFon waits one fixed step before reading the level number and loading the
 * sprite.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ClassPicFon : MonoBehaviour {
    public GameObject obl;

    private Image fon;

    public static ClassPicFon PicFon = null;

    void Start()
    {
        StartCoroutine("changeFon");

        PicFon = this;
        fon = GetComponent<CanvasRenderer>().GetComponent<Image>();
      
        createFonColor(1, 1, 1);
    }

    IEnumerator changeFon()
    {
        yield return new WaitForFixedUpdate();

        int numLevel = ClassLevelController.NumLevel;
        int numFon = 1;
        // Level ranges: below 29 gives 1, 29 to 49 gives 2, 50 to 93 gives 3, 94 to 118 gives 4,
        // and 119 or above gives 1. Backgrounds 2 to 4 also deactivate obl.
        if (numLevel < 29)
        {
            numFon = 1;
        }
        else if (ClassLevelController.NumLevel < 50)
        {
            numFon = 2;
            //Отоваить
            obl.SetActive (false);
        }
        else if (ClassLevelController.NumLevel < 94)
        {
            numFon = 3;
            //Отоваить
            obl.SetActive (false);
        }
        else if (ClassLevelController.NumLevel < 119)
        {
            numFon = 4;
            //Отоваить
            obl.SetActive (false);
        }
        else
        {
            numFon = 1;
        }

        Image fon = GetComponent<CanvasRenderer>().GetComponent<Image>();	
		// The sprite loads from Resources at FonsLevel/levelFon plus the number, for example
		// levelFon3 for level 60.
		fon.sprite = Resources.Load<Sprite>("FonsLevel/levelFon" + numFon);
    }

    //ВСПЫШКА
    public static void StartFlash()
    {
        // Requires a started ClassPicFon, because PicFon is null before Start and again after
        // OnDestroy.
        PicFon.startFlash();
    }
    private int stepFlash = 0;
    public void startFlash()
    {
        stepFlash = 0;
        Invoke("actionFlash", 0.01f);
    }

    private void actionFlash()
    {
        float yarkost = 1f;
        stepFlash++;
        // Even steps use brightness 1.6 and odd ones 1, so the background blinks; each step
        // schedules the next after a random 0.02 to 0.06 seconds.
        if (stepFlash % 2 == 0)
        {
            yarkost = 1.6f;
        }

        // Steps 1 to 19 blink; step 20 sets white again and schedules nothing more, ending the
        // flash.
        if (stepFlash < 20)
        {
            createFonColor(yarkost, yarkost, yarkost);
            Invoke("actionFlash", Random.Range(0.02f, 0.06f));
        }
        else
        {
            createFonColor(1, 1, 1);
        }
    }

    private void createFonColor(float r = 1, float g = 1, float b = 1)
    {
        // Only the colour channels of the material are replaced; its alpha is kept.
        Color cc = fon.material.color;
        cc.r = r;
        cc.g = g;
        cc.b = b;
        fon.material.color = cc;
    }

    void OnDestroy()
    {
        // Restoring white before clearing PicFon keeps an interrupted flash from leaving the
        // material at 1.6 brightness.
        createFonColor(1, 1, 1);
        PicFon = null;
    }
}
