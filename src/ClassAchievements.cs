using UnityEngine;
using System.Linq;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

/// <summary>
/// The game's achievements under their local names, each tied to its id in Constants. They unlock
/// locally and are reported to the platform while the player is signed in.
/// </summary>
public class ClassAchievements
{
	public static string SKIP_LEVEL = "SKIP_LEVEL";
	public static string USE_WARDROBE = "USE_WARDROBE";
	public static string BIT_10_LEVELS = "BIT_10_LEVELS";
	public static string BIT_30_LEVELS = "BIT_30_LEVELS";
	public static string BIT_50_LEVELS = "BIT_50_LEVELS";
	public static string BIT_100_LEVELS = "BIT_100_LEVELS";
	public static string LAUNCH_FLOOD = "LAUNCH_FLOOD";
	public static string LAUNCH_SWARM = "LAUNCH_SWARM";
	public static string LAUNCH_WIND = "LAUNCH_WIND";
	public static string LAUNCH_EPIDEMIC = "LAUNCH_EPIDEMIC";
	public static string LAUNCH_LANDSLIDE = "LAUNCH_LANDSLIDE";

	private static ClassAchi[] ArrAchi =
	{
		new ClassAchi(SKIP_LEVEL, Constants.achievement_use_skip_level),
		new ClassAchi(USE_WARDROBE, Constants.achievement_use_wardrobe),
		new ClassAchi(BIT_10_LEVELS, Constants.achievement_beat_level_10),
		new ClassAchi(BIT_30_LEVELS, Constants.achievement_beat_level_30),
		new ClassAchi(BIT_50_LEVELS, Constants.achievement_beat_level_50),
		new ClassAchi(BIT_100_LEVELS, Constants.achievement_beat_level_100),
		new ClassAchi(LAUNCH_FLOOD, Constants.achievement_launch_flood),
		new ClassAchi(LAUNCH_SWARM, Constants.achievement_launch_swarm),
		new ClassAchi(LAUNCH_WIND, Constants.achievement_launch_wind),
		new ClassAchi(LAUNCH_EPIDEMIC, Constants.achievement_launch_epidemic),
		new ClassAchi(LAUNCH_LANDSLIDE, Constants.achievement_launch_landslide),
	};

	/// <summary>
	/// The egg-smashing achievements and the broken-egg count each needs.
	/// </summary>
	private static ClassAchi[] ArrAchiSmash =
	{
		new ClassAchi("SMASH_10_EGGS", Constants.achievement_smash_10_eggs),
		new ClassAchi("SMASH_50_EGGS", Constants.achievement_smash_50_egs),
		new ClassAchi("SMASH_100_EGGS", Constants.achievement_smash_100_eggs),
		new ClassAchi("SMASH_500_EGGS", Constants.achievement_smash_500_eggs),
		new ClassAchi("SMASH_1000_EGGS", Constants.achievement_smash_1000_eggs),
		new ClassAchi("SMASH_2000_EGGS", Constants.achievement_smash_2000_eggs),
		new ClassAchi("SMASH_5000_EGGS", Constants.achievement_smash_5000_eggs),
		new ClassAchi("SMASH_10000_EGGS", Constants.achievement_smash_10000_eggs),
	};
	private static int[] ArrCountSmash = { 10, 50, 100, 500, 1000, 2000, 5000, 10000 };

	/// <summary>
	/// Unlocks the achievement once and reports it when signed in.
	/// </summary>
	public static void MakeAchiByName(string name)
	{
		foreach (ClassAchi achi in ArrAchi)
		{
			if (achi.name == name && !achi.isUnlocked)
			{
				achi.isUnlocked = true;
				report(achi);
			}
		}
	}

	private static void report(ClassAchi achi)
	{
		if (!Social.localUser.authenticated)
		{
			return;
		}
		Social.ReportProgress(achi.id, 100.0, success => achi.isOnPlatform |= success);
	}

	/// <summary>
	/// Unlocks the smashing achievements the broken-egg count has reached and, when signed in, reports
	/// every unlocked achievement and the count to the smashed-eggs leaderboard.
	/// </summary>
	public static void UpdateAchievementsAndLeaderboards()
	{
		int countBroken = Egg.GetCountBroken();
		for (int i = 0; i < ArrAchiSmash.Length; i++)
		{
			if (countBroken >= ArrCountSmash[i])
			{
				ArrAchiSmash[i].isUnlocked = true;
			}
		}
		if (!Social.localUser.authenticated)
		{
			return;
		}
		foreach (ClassAchi achi in ArrAchi.Concat(ArrAchiSmash))
		{
			if (achi.isUnlocked) report(achi);
		}
		Social.ReportScore(countBroken, Constants.leaderboard_smashed_eggs, null);
		// The eggs broken since the last update are now on the platform.
		Egg.CountBrokenForAchi = 0;
	}

	public static ClassAchi GetLocalAchiByID(string id, Text textDebug)
	{
		ClassAchi achi = findById(id);
		textDebug.text += "\n " + id + (achi == null ? " unknown" : " = " + achi.name + " unlocked=" + achi.isUnlocked);
		return achi;
	}

	/// <summary>
	/// Marks locally what the platform already reports completed.
	/// </summary>
	public static void SynhronizedAchievements(IAchievement[] achievements)
	{
		foreach (IAchievement ach in achievements)
		{
			ClassAchi achi = findById(ach.id);
			if (achi != null && ach.completed)
			{
				achi.isUnlocked = true;
				achi.isOnPlatform = true;
			}
		}
	}

	private static ClassAchi findById(string id)
	{
		return ArrAchi.Concat(ArrAchiSmash).FirstOrDefault(achi => achi.id == id);
	}
}
