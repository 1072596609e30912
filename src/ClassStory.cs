/*
 * Story scene controller that starts the story music once, without looping, 0.5 seconds after
 * Start. On the first mouse press it sets IsFinish and waits nine fixed steps. Then, unless
 * ClassButStoryNext.IsBtnPress is set, it calls ClassBasePartStory.CreateFinish. IsFinish is
 * static and read by the story parts, so OnDestroy resets it for the next visit.
 */
using UnityEngine;
using System.Collections;

public class ClassStory : MonoBehaviour
{
    public static bool IsFinish = false;

    public AudioClip soundMus;
    void Start()
    {
        Invoke("waitStart", 0.5f);
    }

    void Update()
    {
        if (!IsFinish)
        {
            // The IsFinish check above means only the first press starts the coroutine; later
            // presses are ignored.
            if (Input.GetMouseButton(0))
            {
                IsFinish = true;
                StartCoroutine(waitABit());
            }
        }
    }

    int countFixedSteps = 0;
    IEnumerator waitABit()
    {
        // The pre-increment from 0 leaves the loop when the counter reaches 10, giving nine waits.
        while (++countFixedSteps < 10)
        {
            yield return new WaitForFixedUpdate();
        }

        if (!ClassButStoryNext.IsBtnPress)
        {
            print("ClassStory 1");
            print("ClassStory 2");
            ClassBasePartStory.CreateFinish();
            print("ClassStory 3");

        }
    }

    void waitStart()
    {
        ClassMusic.PlayMusic(soundMus, 1f, false);
    }

    void OnDestroy()
    {
        IsFinish = false;
    }
}
