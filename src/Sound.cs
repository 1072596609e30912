using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the game's sounds unless the sound toggle (ClassButSound) is off, and keeps the sources it
/// started so that DestroyAllSounds can stop them when a level ends.
/// </summary>
public class Sound
{
	private static ArrayList ArrSources = new ArrayList();

	/// <summary>
	/// A new level starts with the saved toggles and no sources of the last one.
	/// </summary>
	public static void Init()
	{
		ClassButSound.Init();
		ArrSources.Clear();
	}

	/// <summary>
	/// With isNotRestart a clip that is already playing on the source goes on, taking the new volume;
	/// isSound false plays even when sound is switched off.
	/// </summary>
	public static void Play(AudioSource source, AudioClip clip, float volume = 1f, bool isLoop = false, bool isNotRestart = false, bool isSound = true)
	{
		if (source == null || clip == null)
		{
			return;
		}
		if (isSound && ClassButSound.IsMuteSound == 1)
		{
			return;
		}
		if (isNotRestart && source.clip == clip && source.isPlaying)
		{
			source.volume = volume;
			return;
		}
		source.clip = clip;
		source.volume = volume;
		source.loop = isLoop;
		source.Play();
		if (!ArrSources.Contains(source))
		{
			ArrSources.Add(source);
		}
	}

	public static void DestroyAllSounds()
	{
		foreach (AudioSource source in ArrSources)
		{
			if (source != null)
			{
				source.Stop();
			}
		}
		ArrSources.Clear();
	}
}
