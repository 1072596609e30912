/*
 * Each test enters level 2, launches one disaster through the base's Launch helper, which returns
 * the icon's component, then runs frames and taps and checks the eggs, the ground, the level's
 * countdown and the unlock and passed prefs. The helpers read those values: Achieved gives the
 * unlock pref, Timer gives the level menu's countdown text, Won gives the passed pref of level 2,
 * and Count gives the active objects whose name starts with a prefix.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The six other disasters, each launched from its icon on the sample level (level 2).
/// </summary>
public class DisasterTests : GameTest
{
	private static bool Achieved(string name)
	{
		return PlayerPrefs.GetInt(ClassAchi.PREFS_UNLOCKED + name) == 1;
	}

	private static Text Timer()
	{
		return Find<ClassLevelMenu>().transform.Find("Canvas").Find("timer").GetComponent<Text>();
	}

	private static bool Won()
	{
		return PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + 2) == 1;
	}

	private static int Count(string name)
	{
		// Only active objects count, so hidden markers are left out; the prefix match also takes
		// copies whose names have suffixes.
		return UnityEngine.Host.Engine.Objects.Count(g => g.name.StartsWith(name) && g.activeInHierarchy);
	}

	[Fact]
	public void BeeSwarmCracksAndShattersThePressedEggThenFliesHomeWhenItsTimeIsUp()
	{
		ToLevel(2);
		ClassBaseIconDisaster icon = Launch("iconBees", 0, -1.5f);
		Run("frames 30");
		Assert.True(Find<ClassUley>().transform.position.y > 0);
		Assert.Equal("15", Timer().text);
		Assert.Null(Find("scores"));
		Assert.True(Achieved(ClassAchievements.LAUNCH_SWARM));
		Egg egg = Find("egg1").GetComponent<Egg>();
		// The press at egg1's place is what the bees go for.
		Run("tap 3.35 -2.3");
		bool cracked = false;
		// Steps one frame at a time, at most 300 frames, until egg compares null. Each step
		// records isCrakStart, since the crack is only seen while the egg still exists before it
		// shatters.
		for (int i = 0; i < 300 && egg != null; i++)
		{
			cracked |= egg.isCrakStart;
			Run("frames 1");
		}
		Assert.True(cracked);
		Assert.Null(Find("egg1"));
		Assert.Equal(1, Egg.GetCountBroken());
		Assert.True(icon.isWorking);
		Run("frames 700");
		Assert.Null(Find<ClassBee>());
		Assert.Null(Find<ClassUley>());
		Assert.False(icon.isWorking);
		Assert.Equal(string.Empty, Timer().text);
		Assert.NotNull(Find("scores"));
		// Only one of the three eggs broke, so the level is not won even after the swarm leaves.
		Assert.False(Won());
		NoErrors();
	}

	[Fact]
	public void FloodDrownsTheEggsUnderItsSurfaceAndTheLevelIsWon()
	{
		ToLevel(2);
		ClassBaseIconDisaster icon = Launch("iconFlood", 0, 0);
		Run("frames 100");
		Assert.True(Find<ClassWaterDisaster>().curUpYWater > -2.1f);
		Assert.True(Achieved(ClassAchievements.LAUNCH_FLOOD));
		// By frame 280 the skeletons show, but the eggs have not yet died, so the win is not
		// counted until 70 frames later.
		Run("frames 180");
		Assert.All(Eggs(), e => Assert.True(e.tSkelet.activeSelf));
		Assert.False(Won());
		Run("frames 70");
		Assert.All(Eggs(), e => Assert.True(e.isDied));
		Assert.Equal(3, Egg.GetCountBroken());
		Assert.True(Won());
		Assert.Null(Find<ClassWaterDisaster>());
		Assert.False(icon.isWorking);
		NoErrors();
	}

	[Fact]
	public void AnEggTheRecedingWaterLeftSpinsInTheWind()
	{
		ToLevel(2);
		// The water's top stops just under y 0: this egg gets wet but does not drown.
		Egg egg = Find("egg1").GetComponent<Egg>();
		egg.transform.position = new Vector3(3.35f, -0.1f, 0);
		ClassBaseIconDisaster flood = Launch("iconFlood", 0, 0);
		// After 550 frames the flood still works and has left this egg wet, not drowned; the wind
		// launched over it must still set it spinning.
		Run("frames 550");
		Assert.True(flood.isWorking);
		Launch("iconWind", 2f, 0);
		Run("frames 5");
		Assert.True(Math.Abs(egg.body.angularVelocity) > 100f);
		NoErrors();
	}

	[Fact]
	public void WaterPutsOutFireAndBlowsUpAFireballInIt()
	{
		ToLevel(2);
		// Two launches are allowed: one to start a fire, and a second that goes into the water
		// later.
		Find<ClassIconBallDisaster>().countStart = 2;
		Launch("iconBall", -1.5f, 0);
		Run("frames 60", "hold -2.2 -2.4 40", "frames 100");
		Assert.NotNull(Find<ClassFire>());
		Launch("iconFlood", 0, 0);
		Run("frames 100");
		Assert.Null(Find<ClassFire>());
		Launch("iconBall", 1f, -1.5f);
		Run("frames 5");
		// A fireball launched into the flood is gone within five frames.
		Assert.Null(Find<ClassFireBall>());
		NoErrors();
	}

	[Fact]
	public void WindBlowsTheEggsSpinningOffTheScreenForItsTime()
	{
		ToLevel(2);
		ClassBaseIconDisaster icon = Launch("iconWind", 2f, 0);
		Assert.Equal(-1f, ClassIconController.coursVeter);
		Assert.Equal(1f, Find<ClassStrelkaWind>().transform.localScale.x);
		Assert.True(Achieved(ClassAchievements.LAUNCH_WIND));
		Run("frames 50");
		Assert.Equal("15", Timer().text);
		Egg egg = Find("egg1").GetComponent<Egg>();
		Assert.True(egg.transform.position.x > 3.6f);
		Assert.True(Math.Abs(egg.body.angularVelocity) > 100f);
		Assert.True(Find("wood").transform.position.x > -4.6f);
		// After 800 more frames all three eggs have been blown away and broken, which wins the
		// level.
		Run("frames 800");
		Assert.Empty(Eggs());
		Assert.Equal(3, Egg.GetCountBroken());
		Assert.True(Won());
		Assert.Null(Find<ClassStrelkaWind>());
		Assert.False(icon.isWorking);
		NoErrors();
	}

	[Fact]
	public void EpidemicShowsMarkersWhileChosenAndSpreadsFromThePressedEgg()
	{
		ToLevel(2);
		Vector3 icon = Find("iconEpidem").transform.position;
		// The first tap on the icon shows three markers, one for each egg here; a second tap takes
		// them away and leaves the epidemic not active.
		Tap(icon);
		Assert.Equal(3, Count("distanceEpidem"));
		Tap(icon);
		Assert.Equal(0, Count("distanceEpidem"));
		Assert.False(ClassIconEpidemDisaster.IsActivateEpidem);
		Tap(icon);
		// A tap away from the eggs keeps the epidemic chosen and its markers shown.
		Run("tap 0 1");
		Assert.Equal(3, Count("distanceEpidem"));
		Assert.Equal(1, Find<ClassIconEpidemDisaster>().countStart);
		// The press on egg2 starts the epidemic there only, which clears the markers; it reaches
		// the other eggs within 150 frames.
		Run("tap 4.2 -2.3");
		Assert.Equal(0, Count("distanceEpidem"));
		Assert.True(Find("egg2").GetComponent<Egg>().isEpidemAction);
		Assert.False(Find("egg1").GetComponent<Egg>().isEpidemAction);
		Assert.True(Achieved(ClassAchievements.LAUNCH_EPIDEMIC));
		Run("frames 150");
		Assert.All(Eggs(), e => Assert.True(e.isEpidemAction));
		Run("frames 300");
		Assert.Empty(Eggs());
		Assert.Equal(3, Egg.GetCountBroken());
		Assert.Equal(0, Count("areaEpidem"));
		Assert.False(Find<ClassIconEpidemDisaster>().isWorking);
		Assert.True(Won());
		NoErrors();
	}

	[Fact]
	public void EarthquakeShakesTheGroundWithItsOutlineUntilItIsOver()
	{
		ToLevel(2);
		Transform ground = Find("ground").transform;
		float y = ground.position.y;
		LineRenderer line = Find("ground_line").GetComponent<LineRenderer>();
		ClassBaseIconDisaster icon = Launch("iconSeisma", 0, 0);
		Run("frames 100");
		Assert.NotEqual(y, ground.position.y);
		// The outline's first point follows the shaken ground, half a unit above it, to one
		// decimal.
		Assert.Equal(ground.position.y + 0.5f, line.positions[0].y, 1);
		// Polls in 10-frame steps, up to 400 frames, until the quake ends; the ground must then be
		// back at its height.
		for (int i = 0; i < 40 && icon.isWorking; i++)
		{
			Run("frames 10");
		}
		Assert.False(icon.isWorking);
		Assert.Equal(y, ground.position.y, 1);
		Assert.Equal(3, Eggs().Length);
		NoErrors();
	}

	[Fact]
	public void RiftSplitsTheGroundUnderTheKnifeAndAPressOverNoGroundEndsIt()
	{
		ToLevel(2);
		GameObject icon = Find("iconRazlom");
		icon.GetComponent<ClassLandDisaster>().countStart = 2;
		Tap(icon.transform.position);
		Assert.NotNull(Find("fingerStartRazlom"));
		Tap(new Vector3(4.2f, 0));
		Assert.NotNull(Find<ClassNozhRazlom>());
		Run("frames 10");
		// Sorting by x makes grounds[0] the left piece.
		GameObject[] grounds = GameObject.FindGameObjectsWithTag("ground").OrderBy(g => g.transform.position.x).ToArray();
		Assert.Equal(2, grounds.Length);
		Rect left = grounds[0].GetComponent<SpriteRenderer>().sprite.rect;
		Rect right = grounds[1].GetComponent<SpriteRenderer>().sprite.rect;
		Bounds l = grounds[0].GetComponent<Renderer>().bounds, r = grounds[1].GetComponent<Renderer>().bounds;
		// The knife at x 4.2 leaves a 0.2 gap, with the left piece ending at 4.1 and the right one
		// starting at 4.3. The sprite rects match it: the left one is 0 to 1030 and the right one
		// starts at 1050, a 20-pixel gap for 0.2 units, so 100 pixels make a unit.
		Assert.Equal(4.1f, l.center.x + l.extents.x, 3);
		Assert.Equal(4.3f, r.center.x - r.extents.x, 3);
		Assert.Equal(new[] { 0f, 1030f, 1050f, 250f }, new[] { left.x, left.width, right.x, right.width }.Select(v => (float)Math.Round(v)));
		Assert.Null(Find<ClassNozhRazlom>());
		Assert.Null(Find("fingerStartRazlom"));
		Assert.False(icon.GetComponent<ClassLandDisaster>().isWorking);
		Assert.True(Achieved(ClassAchievements.LAUNCH_LANDSLIDE));

		// A second launch at 4.2, where there is no ground, ends at once: the icon stops working
		// and the ground stays in two pieces.
		Launch("iconRazlom", 4.2f, 0);
		Assert.False(icon.GetComponent<ClassLandDisaster>().isWorking);
		Run("frames 10");
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("ground").Length);
		NoErrors();
	}
}
