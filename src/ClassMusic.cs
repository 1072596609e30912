/*
 * Plays background music through one scene-persistent object holding a single AudioSource. Static
 * callers reach it through Instance, which builds that object on first use. PlayMusic does nothing
 * while ClassButMusic.IsMuteMusic is 1. It restarts the source only when the clip changes and
 * otherwise just resumes a stopped clip.
 */
using UnityEngine;

public class ClassMusic : MonoBehaviour
{
    private static ClassMusic Music = null;

    private static ClassMusic Instance
    {
        get
        {
            if (Music == null)
            {
                // AddComponent runs Awake at once, so audioSours already exists when Instance
                // returns the new component.
                GameObject go = new GameObject("ClassMusic");
                Music = go.AddComponent<ClassMusic>();
            }
            return Music;
        }
    }

    void Awake()
    {
        // Keeping the object across scene loads keeps the static Music reference and the playing
        // source alive between scenes.
        DontDestroyOnLoad(this);
        audioSours = gameObject.AddComponent<AudioSource>();
    }
    private AudioSource audioSours;

    public static void PlayMusic(AudioClip clip, float volume = 1f, bool isLooping = true)
    {
        if (ClassButMusic.IsMuteMusic == 1)
        {
            return;
        }
        print("ClassMusic PlayMusic");

        // When the same clip is passed again, the volume and loop arguments are ignored and a
        // stopped source is only resumed.
        if (clip != Instance.audioSours.clip)
        {
            Instance.audioSours.Stop();
            Instance.audioSours.clip = clip;
            Instance.audioSours.volume = volume;
            Instance.audioSours.loop = isLooping;
            Instance.audioSours.Play();
        }
        else
        {
            if (!Instance.audioSours.isPlaying)
            {
                Instance.audioSours.Play();
            }
        }
    }

    /// <summary>
    /// Stop music
    /// </summary>
    public static void StopMusic()
    {
        if (Instance.audioSours != null && Instance.audioSours.clip != null)
        {
            Instance.audioSours.Stop();
        }
    }
}
