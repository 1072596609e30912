/*
 * Level background audio. Start adds two AudioSources, publishes the instance in FonLevel and,
 * after four fixed steps, loads and loops the jungle ambience for levels below 29 or from 119 up.
 * Update plays a random animal clip only on levels below 29, first after 201 to 300 frames and
 * then every 2001 to 3500 frames.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
 
public class ClassFonLevel : MonoBehaviour {
    public AudioClip soundFonJungly;
    public AudioClip[] arrSoundAnimal;
    [HideInInspector]
    public AudioSource audioSoursFonJungly;
    [HideInInspector]
    public AudioSource audioSoursFonSounds;

    int pauseBeforSounds;
    int timerBeforSounds;

    public static ClassFonLevel FonLevel = null;
    void Start () {
        audioSoursFonSounds = gameObject.AddComponent<AudioSource>();
        audioSoursFonJungly = gameObject.AddComponent<AudioSource>();

        pauseBeforSounds = UnityEngine.Random.Range(200, 300);
        timerBeforSounds = 0;
        FonLevel = this;

        StartCoroutine(waitPlayFonSound());
    }

    IEnumerator waitPlayFonSound() {
        // t runs from 1 to 4, so NumLevel is read only after four fixed steps.
        for (int t = 1; t < 5; t++) {
            yield return new WaitForFixedUpdate();

        }

        // Levels 29 to 118 get no ambience. The two ranges do not overlap, so the ambience starts
        // at most once.
        if (ClassLevelController.NumLevel < 29) {
            playFonSound();
        }
        if (ClassLevelController.NumLevel >= 119) {
            playFonSound();
        }
    }

    void playFonSound() {
        // The clip is loaded by resource path, replacing any clip assigned in the inspector.
        soundFonJungly = Resources.Load("Sounds/Level/Фон/fonDjungl") as AudioClip;
        Sound.Play(audioSoursFonJungly,soundFonJungly, 0.2f,true,false,true);
    }

    void Update () {
        // Timing counts Update calls, so the gap between animal sounds depends on the frame rate.
        if (ClassLevelController.NumLevel >= 29) {
            return;
        }
        // A sound fires when the timer passes the pause. With a pause of 250, the sound plays on
        // the 251st frame.
        if (++timerBeforSounds > pauseBeforSounds) {
            timerBeforSounds = 0;
            pauseBeforSounds = UnityEngine.Random.Range(2000, 3500);
            // The int upper bound is excluded, so any animal clip may play.
            int numSound = UnityEngine.Random.Range(0, arrSoundAnimal.Length);
            Sound.Play(audioSoursFonSounds,arrSoundAnimal[numSound], 0.3f, false, true, true);
        }
    }

    /// <summary>
    /// Clears the static reference so nothing reaches a destroyed instance through it.
    /// </summary>
    private void OnDestroy() {
        FonLevel = null;
    }
}
