/*
 * Registers builders for the Selector and Story scenes under their scene names and builds each
 * scene's objects when called. Selector puts one button per level on a scroller, in rows of four,
 * and gives each its pictures, labels and sounds. Story lays four panels out in a two-by-two grid
 * and adds a panel holding the Next button.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Selector scene (one icon a level on the scroller, four a row from level 1 at the bottom) and
/// the Story scene (four panels and the Next button's panel).
/// </summary>
public static partial class Host
{
	static partial void SelectorPrefabs()
	{
		Scenes["Selector"] = Selector;
		Scenes["Story"] = Story;
	}

	/// <summary>Each icon is a button named level N that calls clickSelect.</summary>
	private static void Selector()
	{
		ClassSelectorScroll scroll = Obj("selectorScroll", null, 0, -3).AddComponent<ClassSelectorScroll>();
		scroll.soundClick = Clip("click");
		// Loaded once before the loop, so every level icon shares the same three clips.
		AudioClip fanfare = Clip("fanfare"), openNext = Clip("openNext"), gameOver = Clip("musGameOver");
		for (int n = 1; n <= ClassFlags.CountLevels; n++)
		{
			// Columns come from (n - 1) % 4 and rows from integer division by 4; for level 6 that
			// is x = -3 + 1 * 2 = -1 and y = 1 * 1.6 = 1.6.
			Button b = Btn("level" + n, scroll.gameObject, null, null, -3 + (n - 1) % 4 * 2, (n - 1) / 4 * 1.6f);
			ClassIconLevel icon = b.gameObject.AddComponent<ClassIconLevel>();
			b.onClick.AddPersistentListener(icon, "clickSelect");
			icon.numLevel = n;
			icon.picClose = Obj("picClose", b.gameObject);
			icon.picCurrent = Obj("picCurrent", b.gameObject);
			icon.picSvet = Obj("picSvet", b.gameObject);
			icon.butOpen = Btn("butOpen", b.gameObject, null, null);
			icon.butPassed = Btn("butPassed", b.gameObject, null, null);
			icon.textLevelOpen = Label("textOpen", b.gameObject);
			icon.textLevelPassed = Label("textPassed", b.gameObject);
			icon.scoreText = Label("scoreText", b.gameObject);
			icon.soundFanFar = fanfare;
			icon.soundOpenNext = openNext;
			icon.soundGameOver = gameOver;
		}
	}

	private static void Story()
	{
		GameObject canvas = Obj("CanvasStory", null);
		canvas.AddComponent<Canvas>();
		canvas.AddComponent<ClassStory>().soundMus = Clip("musStory");
		Ui("part1", canvas, -4, 2.2f, 700, 400).AddComponent<ClassPartStory1>();
		Ui("part2", canvas, 4, 2.2f, 700, 400).AddComponent<ClassPartStory2>();
		Ui("part3", canvas, -4, -1.8f, 700, 400).AddComponent<ClassPartStory3>();
		GameObject part4 = Ui("part4", canvas, 4, -1.8f, 700, 400);
		part4.AddComponent<CanvasRenderer>();
		part4.AddComponent<ClassPartStory4>();
		GameObject panel = Ui("panelNext", canvas, 0, -4.2f, 400, 120);
		panel.AddComponent<ClassPartStoryButton>();
		Button next = Btn("butNext", panel, null, null);
		// The Next button's persistent listener calls clickNext on a component added to the
		// button's own object.
		next.onClick.AddPersistentListener(next.gameObject.AddComponent<ClassButStoryNext>(), "clickNext");
	}
}
