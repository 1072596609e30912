/*
 * Tests of the level selector and the story scene. ToSelector writes the prefs of a game in
 * progress before Play is clicked, and the selector builds its icons from them. The tests read the
 * icons through child objects being active, and the scrolling through an icon's height. Other
 * tests set their own prefs or flags after ToMenu, because GameTest resets the game's statics when
 * the test starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SelectorTests : GameTest
{
	private static void Prefs(string key, int from, int to)
	{
		// Inclusive at both ends; with from above to, nothing is written.
		for (int n = from; n <= to; n++) PlayerPrefs.SetInt(key + n, 1);
	}

	/// <summary>
	/// Throws if the icon or the named child is not found, which fails the test as surely as a
	/// false result.
	/// </summary>
	private static bool On(int level, string part) { return Find("level" + level).transform.Find(part).gameObject.activeSelf; }

	private static float Y(int level) { return Find("level" + level).transform.position.y; }

	private static string Scene() { return SceneManager.GetActiveScene().name; }

	private static AudioSource Music() { return Find("ClassMusic").GetComponent<AudioSource>(); }

	/// <summary>Levels 1-24 open, 1-23 won (7 by a skip), 24 current, 25 made ready by the last win.</summary>
	private void ToSelector()
	{
		ToMenu();
		Prefs(ClassIconLevel.OpenLevel, 2, 24);
		Prefs(ClassIconLevel.PassedLevel, 1, 23);
		Prefs(ClassIconLevel.NoSkipLevel, 1, 23);
		// Written after the range, so level 7 counts as passed by a skip.
		PlayerPrefs.SetInt(ClassIconLevel.NoSkipLevel + 7, 0);
		PlayerPrefs.SetInt(ClassIconLevel.ScoreLevel + 5, 1500);
		PlayerPrefs.SetInt(ClassIconLevel.NumCurrentLevel, 24);
		PlayerPrefs.SetInt(ClassIconLevel.NumLevelReadyForOpen, 25);
		Run("click butPlay", "frames 40");
		Assert.Equal("Selector", Scene());
	}

	[Fact]
	public void SelectorShowsEachLevelAsItsPrefsSay()
	{
		ToSelector();
		Assert.True(!On(1, "picClose") && On(5, "butPassed") && !On(5, "picClose"));
		Assert.Equal("1500", Find("level5").transform.Find("scoreText").GetComponent<Text>().text);
		Assert.True(On(7, "picClose") && !On(7, "butPassed"));
		Assert.True(Find("level7").transform.Find("textPassed").GetComponent<Text>().enabled);
		Assert.True(On(24, "butOpen") && On(24, "picCurrent"));
		// The current level's icon is scrolled to the middle, y near 0.
		Assert.True(Mathf.Abs(Y(24)) < 0.01f);
		Assert.True(On(25, "picClose") && On(26, "picClose"));
		ClassIconLevel ready = Find("level25").GetComponent<ClassIconLevel>();
		Assert.Equal("fanfare", ready.audioSours.clip.name);
		Assert.True(ready.audioSours.isPlaying);
		// Within 62 frames the ready level 25 opens and becomes current, and the ready pref is
		// cleared; 100 frames later the list is centred on 25.
		Run("frames 62");
		Assert.True(On(25, "butOpen") && On(25, "picCurrent") && !On(24, "picCurrent"));
		Assert.Equal(25, PlayerPrefs.GetInt(ClassIconLevel.NumCurrentLevel));
		Assert.Equal(0, PlayerPrefs.GetInt(ClassIconLevel.NumLevelReadyForOpen));
		Run("frames 100");
		Assert.True(Mathf.Abs(Y(25)) < 0.05f);
		Assert.True(On(26, "picClose"));
		NoErrors();
	}

	[Fact]
	public void ChoosingALevelFadesToItsScene()
	{
		ToSelector();
		Run("click level5", "frames 40");
		Assert.Equal("Level5", Scene());
		Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
		NoErrors();
	}

	[Fact]
	public void LockedIconAndDragDoNotChooseButASkippedLevelStaysPlayable()
	{
		ToSelector();
		Run("click level30", "frames 40");
		Assert.Equal("Selector", Scene());
		float y = Y(5);
		// The click straight after the drag opens nothing, and the drag moved the list by 3 units.
		Run("drag 0 2 0 -1 20", "click level7", "frames 40");
		Assert.Equal("Selector", Scene());
		Assert.True(Mathf.Abs(Y(5) - y + 3) < 0.01f);
		// After a plain tap, level 7, passed only by a skip, still opens.
		Run("tap 8 0", "click level7", "frames 40");
		Assert.Equal("Level7", Scene());
		NoErrors();
	}

	[Fact]
	public void EveryIconIsOpenWithOpenAllLevels()
	{
		ToMenu();
		// Set after ToMenu, since statics are reset only when the test starts.
		ClassFlags.IsOpenAllLevels = true;
		Run("click butPlay", "frames 40");
		for (int n = 1; n <= ClassFlags.CountLevels; n++) Assert.False(On(n, "picClose"));
		NoErrors();
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(132, false)]
	public void PassingTheLastLevelPlaysGameOverOnce(int maxLevels, bool plays)
	{
		ToMenu();
		Prefs(ClassIconLevel.OpenLevel, 132, 132);
		Prefs(ClassIconLevel.PassedLevel, 132, 132);
		PlayerPrefs.SetInt(ClassIconLevel.MAX_LEVELS, maxLevels);
		Run("click butPlay", "frames 40");
		Assert.Equal(plays, Music().clip.name == "musGameOver");
		Assert.Equal(132, PlayerPrefs.GetInt(ClassIconLevel.MAX_LEVELS));
		NoErrors();
	}

	private void ToStory()
	{
		ToMenu();
		// Level 1 from a fresh save goes to the story, because IsStoryWas is not set.
		Run("click butPlay", "frames 40", "click level1", "frames 60");
		Assert.Equal("Story", Scene());
	}

	private static float X(string part) { return Find(part).transform.position.x; }

	[Fact]
	public void StoryPanelsFlyInTurnThenNextLoadsLevel1()
	{
		ToStory();
		Assert.Equal("musStory", Music().clip.name);
		Assert.False(Music().loop);
		Assert.True(X("part1") < -4.5f && Find("part2").transform.position.y > 5);
		Run("frames 40");
		// Panels arrive one after another: the first is in place after 40 frames while the third
		// is still off to the right.
		Assert.Equal(-4, X("part1"), 2);
		Assert.True(Find("part2").transform.position.y < 9 && X("part3") > 8);
		Run("frames 160");
		Assert.Equal(-4, X("part3"), 2);
		Assert.Equal(1, Find("part4").transform.localScale.x, 2);
		Assert.True(ClassPartStoryButton.IsButtonStartMove);
		Run("click butNext", "frames 40");
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.IsStoryWas));
		NoErrors();
	}

	[Fact]
	public void TapSkipsEveryPanelToItsEnd()
	{
		ToStory();
		Run("tap 0 0", "frames 10");
		Assert.Equal(-4, X("part1"), 2);
		Assert.Equal(4, Find("part2").transform.position.x, 2);
		Assert.Equal(-4, X("part3"), 2);
		Assert.Equal(1, Find("part4").transform.localScale.x, 2);
		Assert.Equal(1, Find("part4").GetComponent<CanvasRenderer>().GetAlpha(), 2);
		Assert.True(ClassPartStoryButton.IsButtonStartMove);
		NoErrors();
	}

	[Fact]
	public void SeenStorysButtonWaitsOneSecondLonger()
	{
		ToMenu();
		PlayerPrefs.SetInt(ClassIconLevel.IsStoryWas, 1);
		Run("click butPlay", "frames 40", "click level1", "frames 260");
		Assert.False(ClassPartStoryButton.IsButtonStartMove);
		Run("frames 50");
		Assert.True(ClassPartStoryButton.IsButtonStartMove);
		NoErrors();
	}
}
