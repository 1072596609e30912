/*
 * Each test builds on ToLevel, which lands in a level from the menu through the selector. It then
 * drives the game with host commands ("frames", "tap", "hold", "click") and checks objects looked
 * up by name or by component type. Find skips inactive objects and returns null once an object is
 * destroyed, so many checks that something broke or vanished are Assert.Null. Most tests end with
 * NoErrors, so any engine error logged during the run fails them. The fireball is launched through
 * the private Launch, which waits 60 frames before a following "hold" command acts on the ball.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Playing a level, reached from the menu through the selector.
/// </summary>
public class LevelTests : GameTest
{
	/// <summary>
	/// Chooses the fireball and launches it at the point; it is ready to be steered.
	/// </summary>
	private static void Launch(float x, float y)
	{
		Launch("iconBall", x, y);
		// The base Launch only taps the icon and the field; these frames let the launched ball
		// settle before the caller continues.
		Run("frames 60");
	}

	[Fact]
	public void LevelStartShowsItsNumberPlaysMusicAndCountsDown()
	{
		ToLevel(2);
		Assert.Equal("L-2", Find<ClassLevelMenu>().textLevel.text);
		// With the default 1280x720 screen; the next test shows that a 4:3 screen changes this
		// size. The third argument is a precision in decimal places.
		Assert.Equal(3.7265f, Camera.main.orthographicSize, 3);
		Assert.Equal("musGame", Find<ClassMusic>().GetComponent<AudioSource>().clip.name);
		Assert.Equal("FonsLevel/levelFon1", Find<ClassPicFon>().GetComponent<Image>().sprite.name);
		Assert.True(Find<ClassFonLevel>().audioSoursFonJungly.isPlaying);
		Assert.All(Eggs(), e => Assert.True(e.body.IsSleeping()));
		// The score is read before and after 300 frames; a lower value shows that the level's
		// countdown is running.
		int scores = ClassScores.Scores;
		Run("frames 300");
		Assert.True(ClassScores.Scores < scores);
		Assert.Contains(Eggs(), e => e.anim.CurrentState != null);
		NoErrors();
	}

	[Fact]
	public void LevelLooksDependOnTheLevelAndTheScreen()
	{
		// The size is set before ToLevel so the level reads it at start; the finally block puts it
		// back even when an assert fails.
		Screen.width = 1024;
		Screen.height = 768;
		try
		{
			ToLevel(30);
			Assert.Equal(4.2f, Camera.main.orthographicSize, 3);
			Assert.Equal("musGame2", Find<ClassMusic>().GetComponent<AudioSource>().clip.name);
			Assert.Equal("FonsLevel/levelFon2", Find<ClassPicFon>().GetComponent<Image>().sprite.name);
			Assert.Null(Find("obl"));
			Assert.False(Find<ClassFonLevel>().audioSoursFonJungly.isPlaying);
		}
		finally
		{
			Screen.width = 1280;
			Screen.height = 720;
		}
		// This loads a scene by build index without going through the selector. It runs after the
		// screen is restored, so the default background and jungle sound are back.
		AutoFade.LoadLevelByInd(119, 0.5f, 0.5f, Color.black);
		Run("frames 100");
		Assert.Equal("FonsLevel/levelFon1", Find<ClassPicFon>().GetComponent<Image>().sprite.name);
		Assert.True(Find<ClassFonLevel>().audioSoursFonJungly.isPlaying);
		NoErrors();
	}

	[Fact]
	public void ChoosingADisasterSelectsUnselectsAndLaunchesIt()
	{
		ToLevel(2);
		Vector3 icon = Find("iconBall").transform.position;
		ClassNameDisasterSlider name = ClassNameDisasterSlider.Instance;
		// The first tap on the icon selects it: the name slider shows the disaster and the hints
		// switch from the select finger to the start finger. No frames run after the second tap,
		// so deselecting takes effect at once.
		Tap(icon);
		Run("frames 3");
		Assert.Equal("Fireball", name.textDisaster.text);
		Assert.Null(Find("fingerSelect"));
		Assert.NotNull(Find("fingerStart"));
		Assert.Null(Find("hintText"));
		Assert.NotNull(Find("numLevel").GetComponent<iTween>());
		Tap(icon);
		Assert.Equal(string.Empty, name.textDisaster.text);
		Assert.NotNull(Find("fingerSelect"));
		Assert.Null(ClassBaseIconDisaster.SelectedIcon);

		// Selecting and then tapping the field launches the ball at that point. The icon's count
		// drops to "0", and the disaster joins the started list.
		Tap(icon);
		Tap(new Vector3(1f, 0f));
		Assert.True(Vector3.Distance(new Vector3(1f, 0f), Find<ClassFireBall>().transform.position) < 0.01f);
		Assert.Equal("0", Find<ClassIconBallDisaster>().textCount.text);
		Assert.Contains("Fireball", ClassBaseIconDisaster.GetNameStartedDisasters().Cast<string>());
		Assert.Null(Find<ClassFingerSelect>());
		Tap(icon);
		Assert.Null(ClassBaseIconDisaster.SelectedIcon);

		GameObject pressed = null;
		// The callback records the sender of every egg press, so the following taps show which
		// egg, if any, took them.
		NotificationCenter.getI.addCallback(Egg.EGG_MOUSE_DOWN, s => pressed = (GameObject)s);
		Run("tap 4 -2.3");
		Assert.Equal("egg2", pressed.name);
		pressed = null;
		// An egg moved under the icon gets no press from a tap there, so the icon takes the tap
		// first.
		Find("egg3").transform.position = icon;
		Tap(icon);
		Assert.Null(pressed);
		NoErrors();
	}

	[Fact]
	public void FireballGrowsSparksOnTheGroundAndExplodesOnAnEgg()
	{
		ToLevel(2);
		// An own friction on a collider with no material of its own gets a fresh material.
		Find<ClassIconBallDisaster>().prefabDisaster.GetComponent<ClassFireBall>().ownFriction = 0.5f;
		Tap(Find("iconBall").transform.position);
		Tap(new Vector3(1f, -1f));
		// A fresh fireball starts below half scale and grows while it is held, up to at least 1
		// after the hold.
		Assert.True(Find<ClassFireBall>().transform.localScale.x < 0.5f);
		Assert.Equal(0.5f, Find<ClassFireBall>().GetComponent<CircleCollider2D>().sharedMaterial.friction);
		Run("frames 60", "hold 1 -3.3 40");
		Assert.True(Find<ClassFireBall>().transform.localScale.x >= 1f);
		Assert.NotNull(Find<ClassIskra>());
		Assert.NotNull(Find<ClassTraceFireBall>());
		Assert.True(Find<ClassFireBall>().transform.position.y < -2.5f);
		// The pointer is pressed straight through Input at the screen point of a spot beside egg2.
		// The loop runs frames until the ball is gone, capped at 80 so a ball that never explodes
		// ends in the failing assert below rather than a hang.
		Input.SetPointer(Camera.main.WorldToScreenPoint(new Vector3(4.2f, -2.3f)), true);
		for (int i = 0; i < 80 && Find<ClassFireBall>() != null; i++)
		{
			Run("frames 1");
		}
		Input.SetPointer(Input.mousePosition, false);
		Assert.Null(Find<ClassFireBall>());
		Assert.Null(Find<ClassTraceFireBall>());
		// The explosion breaks egg1 but not egg2, and leaves the two kinds of egg pieces.
		Assert.Null(Find("egg1"));
		Assert.NotNull(Find("egg2"));
		Assert.NotNull(Find<ClassEggSliz>());
		Assert.NotNull(Find<ClassEggOsk>());
		NoErrors();
	}

	[Fact]
	public void LevelSixPiecesActOnTheRiftTheBlastAndTheResetButton()
	{
		ToLevel(LevelParts.PiecesLevel);
		Rigidbody2D egg2 = Find("egg2").GetComponent<Rigidbody2D>();
		// egg2 is held kinematic until the rift's launch takes "homut" away and lets it fall.
		Assert.True(egg2.isKinematic);
		Launch("iconRazlom", 4.2f, 0f);
		Run("frames 10");
		Assert.Null(Find("homut"));
		Assert.False(egg2.isKinematic);
		GameObject rock = Find("rock"), stone = Find("stoneOnBlow");
		Vector3 rockAt = rock.transform.position, stoneAt = stone.transform.position;
		Launch(-1.5f, 0f);
		Run("hold -2.2 -2.4 40");
		// This waits, up to 200 frames, for the first frame the rock moves. At that frame the
		// stone is still in place and moves only three frames later, so the order of the two is
		// checked.
		for (int i = 0; i < 200 && rock.transform.position == rockAt; i++) Run("frames 1");
		Assert.Equal(stoneAt, stone.transform.position);
		Run("frames 3");
		Assert.NotEqual(stoneAt, stone.transform.position);
		Assert.Null(Find("link"));
		Run("frames 40");
		Assert.Null(Find("metal"));
		Assert.Null(Find("stoneOnBlow"));
		// The rock is thrown above the controller's off-screen height, and 50 frames later a
		// "rock" is found again.
		Assert.True(rock.transform.position.y > ClassLevelController.LevelController.outScreenY);
		Run("frames 50");
		Assert.NotNull(Find("rock"));
		// The reset button counts one reset and brings "homut" back.
		Run("click btnReset", "frames 80");
		Assert.Equal(1, ClassLevelController.CountReset);
		Assert.NotNull(Find("homut"));
		NoErrors();
	}

	[Fact]
	public void DynamiteLitByTheBallBlowsOilIntoAFireThatBurnsWoodButNotTheWall()
	{
		ToLevel(2);
		Launch(-1.5f, 0f);
		Run("hold -2.2 -2.4 40");
		// The held ball lights the dynamite, whose timer starts at "3"; by then the glass is
		// already gone.
		Assert.Equal("3", Find<ClassDymanit>().textTimer.text);
		Assert.Null(Find("glass"));
		Run("frames 100");
		Assert.Null(Find("dynamite"));
		Assert.Null(Find("oil"));
		Assert.NotNull(Find<ClassFire>());
		Run("frames 150");
		// The fire darkens the wood's tint before it burns it away. The wall and the metal survive
		// the same fire.
		Assert.True(Find("wood").GetComponent<SpriteRenderer>().material.color.r < 1f);
		Run("frames 100");
		Assert.Null(Find("wood"));
		Assert.NotNull(Find("wall"));
		Assert.NotNull(Find("metal"));
		NoErrors();
	}

	[Fact]
	public void StonePushedIntoTheTriggerZoneShattersTheGlass()
	{
		ToLevel(2);
		Launch(-0.5f, -0.8f);
		Run("hold -0.5 1 40", "frames 60");
		// Holding the ball under the stone pushes it up past 1.5. The trigger zone is removed and
		// the glass becomes shards.
		Assert.True(Find("stone").transform.position.y > 1.5f);
		Assert.Null(Find("glass"));
		Assert.NotNull(Find<ClassOskolokStekl>());
		Assert.Null(Find("zone"));
		NoErrors();
	}

	[Fact]
	public void GlassAndEggsCrackBeforeTheyBreak()
	{
		ToLevel(2);
		ClassGlass glass = Find<ClassGlass>();
		// The same push is given twice. The first only starts the crack and swaps the sprite; the
		// second breaks the glass.
		glass.body.velocity = new Vector2(1.2f, 0);
		Run("frames 60");
		Assert.True(glass.isCrakStart);
		Assert.Equal("glassCrack", glass.GetComponent<SpriteRenderer>().sprite.name);
		glass.body.velocity = new Vector2(1.2f, 0);
		Run("frames 20");
		Assert.Null(Find("glass"));

		Egg egg = Find("egg1").GetComponent<Egg>();
		// A slower blow cracks an egg without breaking it. A stone placed one unit to its left and
		// thrown at it then breaks it.
		egg.body.velocity = new Vector2(-2f, 0);
		Run("frames 20");
		Assert.True(egg.isCrakStart);
		Assert.True(egg.eggTresch.GetComponent<SpriteRenderer>().enabled);
		Assert.NotNull(Find("egg1"));
		ClassStone stone = Find<ClassStone>();
		stone.transform.position = egg.transform.position + new Vector3(-1f, 0);
		stone.body.velocity = new Vector2(3f, 0);
		Run("frames 20");
		Assert.Null(Find("egg1"));
		NoErrors();
	}

	[Fact]
	public void WinMarksTheLevelPassedAndSlidesInTheCompleteSlider()
	{
		ToLevel(2);
		Launch(4.2f, 0.5f);
		Run("hold 4.2 -2.3 40");
		// The hold at egg level ends every egg at once. The level is saved as passed, and level 3
		// is marked ready to open.
		Assert.Empty(Eggs());
		Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + 2));
		Assert.Equal(3, PlayerPrefs.GetInt(ClassIconLevel.NumLevelReadyForOpen));
		Run("frames 200");
		ClassSliderCompleteLevel slider = Find<ClassSliderCompleteLevel>();
		Assert.True(slider.isStopedInCenterWas);
		// On a first pass the current score equals the best, and the best is the one stored for
		// level 2.
		Assert.Equal(PlayerPrefs.GetInt(ClassIconLevel.MaxScoreLevel + 2).ToString(), slider.bestText.text);
		Assert.Equal(slider.bestText.text, slider.currentText.text);
		Assert.Equal("fanfar", slider.audioSours.clip.name);
		Assert.Contains("showAdMobeAfterLevel", slider.debugConsol.text);
		Assert.NotNull(Find("butReset"));
		Assert.NotNull(Find("butSelector"));
		// Next leads back to the selector, not straight into level 3.
		Run("click butNext", "frames 80");
		Assert.Equal("Selector", Scene);
		NoErrors();
	}

	[Fact]
	public void EggsBrokenAfterTheLastLaunchEndedWinOnce()
	{
		ToLevel(LevelParts.FireballLevel);
		Launch(-1.5f, 1.2f);
		Run("hold -3 1.2 40", "frames 50");
		// By now the only launch is spent, so the game has begun waiting for a loss when the eggs
		// break.
		foreach (Egg egg in Eggs()) egg.destoyFromOtherObject();
		Run("frames 250");
		Assert.True(Find<ClassSliderCompleteLevel>().isStopedInCenterWas);
		// The wait for a loss, started when no launch was left, ended with the win.
		Run("click butClose", "frames 700");
		Assert.Null(Find<ClassSliderCompleteLevel>());
		NoErrors();
	}

	[Fact]
	public void LossMakesTheEggsLaughAndRestartsTheLevel()
	{
		ToLevel(LevelParts.FireballLevel);
		// The level offers a single disaster icon, so one launch that misses every egg is a loss.
		Assert.Single(ClassBaseIconDisaster.ArrIconDisasterObjClass);
		Launch(-1.5f, 1.2f);
		Run("hold -3 1.2 40");
		bool laughed = false;
		// The loop polls in steps of 10 frames, up to 600, until the level has reset, noting
		// whether any egg showed the laughing animation along the way.
		for (int i = 0; i < 60 && ClassLevelController.CountReset == 0; i++)
		{
			Run("frames 10");
			laughed |= Eggs().Any(e => e.anim.CurrentState == ClassEggAnimation.EggAnimSmeh);
		}
		Assert.True(laughed);
		Assert.Equal(1, ClassLevelController.CountReset);
		Run("frames 60");
		Assert.Equal("Level5", Scene);
		// After the restart the icon's count is back to "1" and all three eggs are back.
		Assert.Equal("1", Find<ClassIconBallDisaster>().textCount.text);
		Assert.Equal(3, Eggs().Length);
		NoErrors();
	}

	[Fact]
	public void TwoRestartsAboveLevel3ShowTheSkipHint()
	{
		ToLevel(4);
		// The first restart through the pause menu shows no dialog. The second shows the skip
		// offer, saves the first-reset flag and sets the reset count back to 0.
		Run("click butPause", "frames 10", "click butReset", "frames 100");
		Assert.Null(Find<ClassSliderYesNoMain>());
		Run("click butPause", "frames 10", "click butReset", "frames 100");
		Assert.Contains("SKIP LEVEL", Find<ClassSliderYesNo>().textMain.text);
		Assert.Equal(1, PlayerPrefs.GetInt(ClassLevelController.IS_WAS_FIRST_RESET));
		Assert.Equal(0, ClassLevelController.CountReset);
		NoErrors();
	}

	[Fact]
	public void PauseFreezesTheLevelUntilClosed()
	{
		ToLevel(2);
		Run("click butPause", "frames 60");
		Assert.True(Find<ClassSliderPause>().isStopedInCenterWas);
		// Pausing stops time, marks the eggs paused and disables the pause button. The unchanged
		// score over 50 frames shows that the countdown stopped as well.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Eggs()[0].isPause);
		Assert.False(Find<ClassLevelMenu>().butPause.enabled);
		int scores = ClassScores.Scores;
		Run("frames 50");
		Assert.Equal(scores, ClassScores.Scores);
		Run("click butClose", "frames 60");
		Assert.Null(Find<ClassSliderPause>());
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Eggs()[0].isPause);
		Run("frames 30");
		Assert.True(ClassScores.Scores < scores);
		NoErrors();
	}

	[Fact]
	public void PauseButtonsRateGoToTheNextLevelAndToTheShop()
	{
		ToLevel(2);
		// Rate only prints the store page it opens; Printed collects that output.
		Run("click butPause", "frames 10", "click butRate");
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.renvivan.dws", Printed());
		Run("click butNext", "frames 100");
		Assert.Equal("Level3", Scene);
		Run("click butPause", "frames 10", "click butWardrobe", "frames 60");
		Assert.Equal("Shop", Scene);
		Assert.Equal(ClassShopScroll.WARDROBE, PlayerPrefs.GetString(ClassShopScroll.PREFS_NAME_OPEN));
		// The shop remembers the level it was opened from: 3 here, and 5 after loading that
		// level's scene by index below.
		Assert.Equal(3, ClassSliderPause.NumLevelIfWardrobeFromGame);
		AutoFade.LoadLevelByInd(5, 0.5f, 0.5f, Color.black);
		Run("frames 100", "click butPause", "frames 10", "click butShop", "frames 60");
		Assert.Equal("Shop", Scene);
		Assert.Equal(ClassShopScroll.COINTS, PlayerPrefs.GetString(ClassShopScroll.PREFS_NAME_OPEN));
		Assert.Equal(5, ClassSliderPause.NumLevelIfWardrobeFromGame);
		NoErrors();
	}

	[Fact]
	public void PlayFreePromoPausesWithTheIconsAwayUntilClosed()
	{
		ToLevel(4);
		Vector3 icon = Find("iconBall").transform.position;
		// The promo pauses the level like the pause menu and moves the disaster icons off their
		// place.
		Run("click butIconPromo", "frames 40");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(ClassLevelController.LevelController.isPause);
		Assert.Null(Find("panelButtons"));
		Assert.NotEqual(icon, Find("iconBall").transform.position);
		Run("click butGooglePlay");
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=YOUR_PACKAGE_ID", Printed());
		Run("click butClosePromo", "frames 40");
		Assert.Null(Find("playFree"));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(ClassLevelController.LevelController.isPause);
		Assert.NotNull(Find("panelButtons"));
		// Closing the promo puts the icon back at exactly its old position and restores time and
		// the buttons panel.
		Assert.Equal(icon, Find("iconBall").transform.position);
		NoErrors();
	}

	[Fact]
	public void ADisasterStillActingWhenTheLastEggDiesIsStoppedAndTheLevelWon()
	{
		ToLevel(2);
		Launch(1f, 0f);
		// The eggs are broken while the ball is still acting, so the level is not yet marked
		// passed.
		foreach (Egg egg in Eggs())
		{
			egg.destoyFromOtherObject();
		}
		Run("frames 10");
		Assert.True(Find<ClassIconBallDisaster>().isWorking);
		Assert.Equal(0, PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + 2));
		// Within 50 more frames the ball and its explosion effect are gone, the icon stops working
		// and only then is the level saved as passed.
		Run("frames 50");
		Assert.Null(Find<ClassFireBall>());
		Assert.Null(Find("boomPart(Clone)"));
		Assert.False(Find<ClassIconBallDisaster>().isWorking);
		Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + 2));
		NoErrors();
	}
}
