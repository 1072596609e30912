using UnityEngine;

/// <summary>
/// The music toggle: its saved state is read by Init; off stops the music, on plays the scene's music
/// again.
/// </summary>
public class ClassButMusic : ClassBaseButtonSound
{
	public static string PREFS_MUTE_MUSIC = "PREFS_MUTE_MUSIC";

	public static int IsMuteMusic = 0;

	public static void Init()
	{
		IsMuteMusic = PlayerPrefs.GetInt(PREFS_MUTE_MUSIC);
	}

	public override void Start()
	{
		idPrefs = PREFS_MUTE_MUSIC;
		base.Start();
	}

	public override void setOn()
	{
		IsMuteMusic = 0;
		ClassNameMenu.PlayMusic();
		ClassLevelController.PlayMusic();
	}

	public override void setOff()
	{
		IsMuteMusic = 1;
		ClassMusic.StopMusic();
	}
}
