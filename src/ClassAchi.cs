using UnityEngine;

/// <summary>
/// One local achievement: its id on the sign-in platform (Constants), its local name, whether it is
/// unlocked and whether the platform has it, both kept in PlayerPrefs.
/// </summary>
public class ClassAchi
{
	public static string PREFS_UNLOCKED = "ACHI_UNLOCKED_";
	public static string PREFS_ON_PLATFORM = "ACHI_ON_PLATFORM_";

	public string id;
	public string name;

	public ClassAchi(string name, string id)
	{
		this.name = name;
		this.id = id;
	}

	public bool isUnlocked
	{
		get { return PlayerPrefs.GetInt(PREFS_UNLOCKED + name) == 1; }
		set { PlayerPrefs.SetInt(PREFS_UNLOCKED + name, value ? 1 : 0); }
	}

	public bool isOnPlatform
	{
		get { return PlayerPrefs.GetInt(PREFS_ON_PLATFORM + name) == 1; }
		set { PlayerPrefs.SetInt(PREFS_ON_PLATFORM + name, value ? 1 : 0); }
	}
}
