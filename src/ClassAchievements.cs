using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

/// <summary>
/// The game's achievements.
/// </summary>
public class ClassAchievements
{
	public static string SKIP_LEVEL = "SKIP_LEVEL";
	public static string USE_WARDROBE = "USE_WARDROBE";
	public static string BIT_10_LEVELS = "BIT_10_LEVELS";
	public static string BIT_30_LEVELS = "BIT_30_LEVELS";
	public static string BIT_50_LEVELS = "BIT_50_LEVELS";
	public static string BIT_100_LEVELS = "BIT_100_LEVELS";

	public static void MakeAchiByName(string name)
	{
	}

	public static void UpdateAchievementsAndLeaderboards()
	{
	}

	public static ClassAchi GetLocalAchiByID(string id, Text textDebug)
	{
		return null;
	}

	public static void SynhronizedAchievements(IAchievement[] achievements)
	{
	}
}
