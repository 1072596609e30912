using UnityEngine;

/// <summary>
/// The sound toggle: its saved state is read by Init, and switching it off stops what is playing.
/// </summary>
public class ClassButSound : ClassBaseButtonSound
{
	public static string PREFS_MUTE_SOUND = "PREFS_MUTE_SOUND";

	public static int IsMuteSound = 0;

	public static void Init()
	{
		IsMuteSound = PlayerPrefs.GetInt(PREFS_MUTE_SOUND);
	}

	public override void Start()
	{
		idPrefs = PREFS_MUTE_SOUND;
		base.Start();
	}

	public override void setOn()
	{
		IsMuteSound = 0;
	}

	public override void setOff()
	{
		IsMuteSound = 1;
		Sound.DestroyAllSounds();
	}
}
