/*
 * Builds the menu side of the game for Host.Start. While asset mode is on, MenuPrefabs makes the
 * fade, the settings and social pop-ups and two yes/no pop-ups, and registers each root with
 * Prefab so Resources.Load finds it under the root's name. It also puts the Preloader, Menu and
 * Credits builders into Scenes. BuildScene looks them up by name, after adding the camera,
 * whenever one of those scenes loads. The pop-ups come from Host.Slider, which returns the script
 * on the moving panel and hands back the root through its out parameter, so fields are set on the
 * panel while the root is what gets registered.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Preloader, Menu and Credits scenes, the fade and the menu's pop-ups (settings, social links,
/// clear progress, yes/no).
/// </summary>
public static partial class Host
{
	static partial void MenuPrefabs()
	{
		Fade();
		Settings();
		SocialSlider();
		GameObject clear;
		// yesNo is the moving panel's script, and clear is the root that Prefab registers as
		// sliderClearProgress; both labels then get the same text.
		ClassSliderYesNo yesNo = YesNo("sliderClearProgress", out clear);
		yesNo.textMain.text = yesNo.textFon.text = "Clear progress?";
		yesNo.gameObject.AddComponent<ClassSliderClearProgress>();
		Prefab(clear);
		GameObject dialog;
		YesNo("sliderYesNo", out dialog);
		// This script goes on the root itself, not on PanelMove beside ClassSliderYesNo as in the
		// clear-progress dialog.
		dialog.AddComponent<ClassSliderYesNoMain>();
		Prefab(dialog);
		// These must be set before Start loads Preloader; a scene whose name is missing here loads
		// with only its camera.
		Scenes["Preloader"] = Preloader;
		Scenes["Menu"] = Menu;
		Scenes["Credits"] = Credits;
	}

	private static void Fade()
	{
		GameObject root = Obj("fade", null);
		root.AddComponent<Canvas>();
		ClassFade fade = root.AddComponent<ClassFade>();
		fade.picClock = Obj("picClock", root);
		fade.picClock.AddComponent<Image>();
		fade.picRenvivan = Obj("picRenvivan", root);
		fade.picRenvivan.AddComponent<Image>();
		fade.picBlack = Obj("picBlack", root);
		fade.picBlack.AddComponent<Image>();
		fade.picBlack.AddComponent<CanvasRenderer>();
		Prefab(root);
	}

	private static void Settings()
	{
		GameObject root;
		ClassSliderSettings s = Slider<ClassSliderSettings>("sliderSettings", out root);
		GameObject move = s.gameObject;
		s.textVer = Label("textVer", move);
		s.build = Label("build", move);
		Toggle<ClassButSound>("butSound", move, -2f);
		Toggle<ClassButMusic>("butMusic", move, 2f);
		s.butCredits = Btn("butCredits", move, s, "clickCredits", 0, -1f).gameObject;
		s.butClear = Btn("butClear", move, s, "onClickClearProgress", 0, -2f);
		// Built inactive, so the click command reports it as no active object and show leaves it
		// out until something activates it.
		s.butClear.gameObject.SetActive(false);
		Btn("corner1", move, s, "click_1", -4, 2.5f);
		Btn("corner2", move, s, "click_2", 4, 2.5f);
		Btn("corner3", move, s, "click_3", -4, -2.5f);
		Btn("corner4", move, s, "click_4", 4, -2.5f);
		Prefab(root);
	}

	/// <summary>A sound or music toggle: a sprite with a collider, showing its on or off picture.</summary>
	private static void Toggle<T>(string name, GameObject parent, float x) where T : ClassBaseButtonSound
	{
		GameObject go = Obj(name, parent, x, 0.5f);
		// There is no Button here, so the toggle is reached through this collider: tap sends
		// OnMouseDown and OnMouseUp to it, and click does the same by name.
		go.AddComponent<BoxCollider2D>();
		T t = go.AddComponent<T>();
		t.picOpen = Obj("picOpen", go);
		t.picClose = Obj("picClose", go);
		t.soundClick = Clip("click");
	}

	private static void SocialSlider()
	{
		GameObject root;
		ClassSliderSocial s = Slider<ClassSliderSocial>("sliderSocial", out root);
		Btn("butFacebook", s.gameObject, s, "clickFacebook", -3f);
		Btn("butTwitter", s.gameObject, s, "clickTwitter", -1.5f);
		Btn("butSharing", s.gameObject, s, "clickSharing", 0f);
		Btn("butRenvivan", s.gameObject, s, "clickRenvivan", 1.5f);
		Btn("butRate", s.gameObject, s, "clickRategame", 3f);
		Prefab(root);
	}

	/// <summary>A yes/no dialog; ClassSliderYesNoMain finds its panel under Canvas/PanelMove.</summary>
	private static ClassSliderYesNo YesNo(string name, out GameObject root)
	{
		ClassSliderYesNo s = Slider<ClassSliderYesNo>(name, out root);
		s.textFon = Label("textFon", s.gameObject);
		s.textMain = Label("textMain", s.gameObject);
		s.butOk = Btn("butOk", s.gameObject, s, "clickOk", 0, -1.5f);
		// Slider already made butClose on the moving panel; Find fetches that child by name to
		// fill the field.
		s.butClose = s.transform.Find("butClose").GetComponent<Button>();
		return s;
	}

	private static void Preloader()
	{
		ClassPreloader p = Obj("Preloader", null).AddComponent<ClassPreloader>();
		p.textDebug = Label("textDebug", p.gameObject);
	}

	private static void Menu()
	{
		GameObject canvas = Obj("CanvasMainMenu", null);
		canvas.AddComponent<Canvas>();
		ClassCanvasMainMenu menu = canvas.AddComponent<ClassCanvasMainMenu>();
		menu.soundButClick = Clip("butClick");
		menu.textSmashEggs = Label("textSmashEggs", canvas);
		menu.txtVersion = Label("txtVersion", canvas);
		menu.textDebug = Label("textDebug", canvas);
		Obj("clouds", canvas, 0, 3).AddComponent<ClassOblMenu>();

		// Sizes are in pixels at 100 a world unit, so the title spans 8 by 2 units, centred 3
		// units up.
		ClassNameMenu title = Ui("nameMenu", canvas, 0, 3, 800, 200).AddComponent<ClassNameMenu>();
		title.soundMeteorStart = Clip("meteorStart");
		title.soundMeteorBoom = Clip("meteorBoom");
		title.soundMus = Clip("musMenu");
		title.timeGo = 1.2f;

		// 1280 by 150 pixels is 12.8 by 1.5 units, so buttons placed from x -6 to 6 stay inside
		// its half-width of 6.4.
		GameObject panel = Ui("panelButtons", canvas, 0, -3.5f, 1280, 150);
		panel.AddComponent<ClassMovePanelButtonMenu>();
		menu.butPlay = Btn("butPlay", panel, menu, "onClickPlay", 0, 0);
		menu.butSettings = Btn("butSettings", panel, menu, "onClickSettings", -6, 0);
		Btn("butSocial", panel, menu, "onClickSocial", -4.5f, 0);
		Btn("butAchievements", panel, menu, "onClickAchievements", -3, 0);
		Btn("butLeaderboard", panel, menu, "onClickLeaderboard", -1.5f, 0);
		Btn("butShop", panel, menu, "onClickShop", 1.5f, 0);
		Button wardrobe = Btn("butWardrobe", panel, menu, "onClickWardrobe", 3, 0);
		Obj("exclamation", wardrobe.gameObject).AddComponent<ClassExclamationBtnWardrobe>();
		Btn("butLogin", panel, menu, "onClickLogin", 6, 0);

		GameObject promo = Obj("playFree", canvas, 6, 2);
		// A looping one-second clip with no events, so no message ever stops it.
		Animate(promo, Anim("animPlayFree", 1f, true));
		ClassSliderPlayFreeInMainMenu free = promo.AddComponent<ClassSliderPlayFreeInMainMenu>();
		free.butGooglePlay = Btn("butGooglePlay", promo, free, "clickButGoogle");
		free.butAppStore = Btn("butAppStore", promo, free, "clickButAppstore");
		free.butIconPancho = Btn("butIconPancho", promo, free, "clickIconPancho");
		free.butIconSnail = Btn("butIconSnail", promo, free, "clickIconSnail");
	}

	private static void Credits()
	{
		ClassCreditsCanvasMenu credits = Obj("CanvasCredits", null).AddComponent<ClassCreditsCanvasMenu>();
		Btn("butMenu", credits.gameObject, credits, "onClickMenu", -7, -4);
		GameObject slider;
		// The credits pop-up is built straight into the scene rather than registered with Prefab.
		ClassSliderCredits s = Slider<ClassSliderCredits>("sliderCredits", out slider);
		Label("textCredits", s.gameObject, "Made with care by the game's team");
	}
}
