using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

public class AchievementTests : GameTest
{
	private static string[] OnPlatform()
	{
		string[] ids = null;
		// LocalPlatform.LoadAchievements calls back before returning, so ids is already set when
		// it is returned.
		PlayGamesPlatform.Instance.LoadAchievements(all => ids = all.Where(a => a.completed).Select(a => a.id).ToArray());
		return ids;
	}

	[Fact]
	public void SignInUnlocksTheEggCountsReachedAndPostsTheTotal()
	{
		PlayerPrefs.SetInt(Egg.COUNT_BROKEN_EGGS, 120);
		ToMenu();
		// The ids are sorted by length, then text, so the comparison does not depend on the
		// platform's order.
		Assert.Equal(new[] { Constants.achievement_smash_10_eggs, Constants.achievement_smash_50_egs, Constants.achievement_smash_100_eggs }, OnPlatform().OrderBy(id => id.Length).ThenBy(id => id));
		Assert.Equal(120, PlayGamesPlatform.Instance.Scores[Constants.leaderboard_smashed_eggs]);
		// 120 broken eggs reach the 10, 50 and 100 counts, but not 500.
		Assert.Equal(0, PlayerPrefs.GetInt(ClassAchi.PREFS_UNLOCKED + "SMASH_500_EGGS"));
		NoErrors();
	}

	[Fact]
	public void SignInPushesLocalProgressAndMarksWhatThePlatformHolds()
	{
		PlayGamesPlatform.Instance.Hold(Constants.achievement_launch_flood);
		ClassAchievements.MakeAchiByName(ClassAchievements.SKIP_LEVEL);
		Run("frames 10");
		Assert.Equal("Preloader", Scene);
		Assert.Contains(Constants.achievement_use_skip_level, OnPlatform());
		Assert.Equal(1, PlayerPrefs.GetInt(ClassAchi.PREFS_UNLOCKED + ClassAchievements.LAUNCH_FLOOD));
		Assert.Equal(1, PlayerPrefs.GetInt(ClassAchi.PREFS_ON_PLATFORM + ClassAchievements.SKIP_LEVEL));
	}

	[Fact]
	public void BeatingLevel10UnlocksItsAchievementAndTheLevelEndPostsTheEggCount()
	{
		PlayerPrefs.SetInt(Egg.COUNT_BROKEN_EGGS, 7);
		ToMenu();
		PlayLevel(10);
		Win();
		Assert.Contains(Constants.achievement_beat_level_10, OnPlatform());
		Assert.Contains(Constants.achievement_smash_10_eggs, OnPlatform());
		Assert.Equal(10, PlayGamesPlatform.Instance.Scores[Constants.leaderboard_smashed_eggs]);
		// This call's result is unused, so the next Printed holds only what the click prints.
		Printed();
		Run("click butBrokenEggs");
		// This header is printed only by PlayGamesPlatform.ShowLeaderboardUI, so the button
		// reached that platform with its default board set.
		Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID:", Printed());
		NoErrors();
	}
}
