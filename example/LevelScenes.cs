using System;
using UnityEngine;
using UnityEngine.UI;
using static Host;

/// <summary>
/// The level scenes (one sample layout serves every build index) and the prefabs their scripts load:
/// levelMenu, disasterControler, sliderPause, sliderCompleteLevel, nameDisaterInGame, the level music,
/// and the fireball with its blast, trail mark and spark.
/// </summary>
public static partial class Host
{
	static partial void LevelPrefabs()
	{
		LevelParts.Prefabs();
		LevelScene = LevelParts.Level;
	}
}

/// <summary>
/// Builders of the level's objects and prefabs. Sizes are world units; things sit on the ground or
/// float where placed (no gravity), and their bodies slow down by drag.
/// </summary>
public static class LevelParts
{
	public static GameObject FireBall, EggSliz, EggOsk, WoodOsk, GlassOsk, OilOsk, Fire, Blow;
	public static GameObject AreaEpidem, DistanceEpidem, GroundPiece, Controler, FireballControler;

	/// <summary>Level 5 gives the fireball alone, so it can be lost; level 6 adds the pieces to the layout.</summary>
	public const int FireballLevel = 5, PiecesLevel = 6;

	public static void Prefabs()
	{
		foreach (string mus in new[] { "musGame", "musGame2", "musGame3", "musGame4", "fonDjungl" })
		{
			Resources.Register("Sounds/Level/Фон/" + mus, Clip(mus));
		}
		EggSliz = Pic("eggSliz", null, 0, 0, 1f, 0.6f);
		ClassEggSliz sliz = EggSliz.AddComponent<ClassEggSliz>();
		sliz.arrSliz = Clips("sliz", 2);
		sliz.tresk = Clip("tresk");
		sliz.forTresk = EggSliz.AddComponent<AudioSource>();
		sliz.forSliz1 = EggSliz.AddComponent<AudioSource>();
		sliz.forSliz2 = EggSliz.AddComponent<AudioSource>();
		Animate(EggSliz, Anim("sliz", 1f, false, 1f, "stopAnimationAndDestroy")).Play("sliz");
		EggOsk = Shards("eggOskolki", typeof(ClassEggOsk));
		WoodOsk = Shards("woodOskolki", typeof(ClassOskolok));
		GlassOsk = Shards("glassOskolki", typeof(ClassOskolokStekl));
		OilOsk = Shards("oilOskolki", typeof(ClassOskolokMaslo));
		Fire = Thing("fire", null, 0, 0, 2.6f, 1f, false, -1);
		Fire.GetComponent<Collider2D>().isTrigger = true;
		Fire.AddComponent<ClassFire>().soundFire = Clip("fire");
		Blow = Obj("blow", null);
		Blow.AddComponent<CircleCollider2D>().isTrigger = true;
		Blow.AddComponent<ClassBlow>().soundBlow = Clip("blow");
		Animate(Blow, Anim("blow", 0.5f, false, 0.25f, "onMiddle", 0.5f, "onEnd")).Play("blow");
		FireBallPrefab();
		DisasterParts();
		Controler = DisasterControler(false);
		FireballControler = DisasterControler(true);
		LevelMenu();
		Sliders();
		GameObject name = Obj("nameDisaterInGame", null);
		GameObject panel = Obj("panel", Obj("Canvas", name));
		ClassNameDisasterSlider n = panel.AddComponent<ClassNameDisasterSlider>();
		n.textDisaster = Label("textDisaster", panel);
		n.textFon = Label("textFon", panel);
		n.textDisaster.transform.position = n.textFon.transform.position = new Vector3(0, 2.9f, 0);
		Prefab(name);
	}

	/// <summary>
	/// The sample level: ground; wood, wall, oil, dynamite and glass on it; a stone and metal floating,
	/// with a trigger zone above the stone that shatters the glass; three eggs side by side on the right.
	/// </summary>
	public static void Level(int index)
	{
		Resources.Register("disasterControler", index == FireballLevel ? FireballControler : Controler);
		ClassLevelController c = Pic("levelController", null, 0, 0, 0.1f, 0.1f).AddComponent<ClassLevelController>();
		c.arrAudio = new AudioSource[10];
		c.soundFail = Clip("fail");
		c.soundWin = Clip("win");
		c.isOskolokConnected = false;
		GameObject fon = Obj("fon", null);
		fon.AddComponent<Image>();
		fon.AddComponent<CanvasRenderer>();
		fon.AddComponent<ClassPicFon>().obl = Obj("obl", fon);
		ClassFonLevel sounds = Obj("fonLevel", null).AddComponent<ClassFonLevel>();
		sounds.arrSoundAnimal = Clips("animal", 1);
		Obj("fingerSelect", null).AddComponent<ClassFingerSelect>();
		Obj("fingerStart", null, 1f, 0).AddComponent<ClassFingerStart>();
		Obj("fingerStart2", null, 1f, -1f).AddComponent<ClassFingerStart2>();
		Pic("picBoom", null, 1.5f, 0.5f, 1f, 1f).AddComponent<ClassPicBoom>();
		Label("hintText", null, "Choose a disaster").gameObject.AddComponent<ClassHintText>();
		GameObject num = Obj("numLevel", null, 0, 2f);
		num.AddComponent<ClassNumLevel>();
		ClassShowNumLevel show = num.AddComponent<ClassShowNumLevel>();
		show.textLevel = Label("textLevel", num);
		show.textLevelBlack = Label("textLevelBlack", num);

		GameObject ground = Thing("ground", null, 0.3f, -3.18f, 13f, 1f, false, 0);
		ground.GetComponent<Rigidbody2D>().isKinematic = true;
		ground.tag = "ground";
		ground.AddComponent<ClassGround>().matLine = new Material();
		ground.GetComponent<ClassGround>().ground = GroundPiece;
		Obj("fingerStartRazlom", null, 2f, -1f).AddComponent<ClassFingerStartRazlom>();
		ClassWood wood = Breakable<ClassWood>("wood", -4.85f, -2.3f, 0.8f, 0.8f, WoodOsk);
		wood.baseImpactToDestroy = 40f;
		wood.baseImpactToCrack = 15f;
		wood.soundBreak = Clip("woodBreak");
		Breakable<ClassStena>("wall", -4f, -2f, 0.3f, 1.4f, null);
		Breakable<ClassMaslo>("oil", -3.2f, -2.5f, 0.8f, 0.4f, OilOsk).fire = Fire;
		ClassDymanit dynamite = Breakable<ClassDymanit>("dynamite", -2.2f, -2.4f, 0.4f, 0.6f, WoodOsk);
		dynamite.textTimer = Label("textTimer", dynamite.gameObject);
		dynamite.soundFitil = Clip("fitil");
		dynamite.blow = Blow;
		dynamite.kRadiusBlow = 3f;
		ClassGlass glass = Breakable<ClassGlass>("glass", -1.2f, -2.3f, 0.3f, 0.8f, GlassOsk);
		glass.arrTresk = Clips("glassTresk", 3);
		glass.arrBreak = Clips("glassBreak", 5);
		ClassStone stone = Breakable<ClassStone>("stone", -0.5f, 1f, 0.7f, 0.7f, null);
		ClassMetal metal = Breakable<ClassMetal>("metal", -3f, 1.2f, 0.8f, 0.8f, null);
		metal.koefImpFromBlow = 0.3f;
		GameObject zone = Obj("zone", null, -0.5f, 2.2f);
		zone.AddComponent<BoxCollider2D>().isTrigger = true;
		ClassDestroyObjIfOtherObjInMe trigger = zone.AddComponent<ClassDestroyObjIfOtherObjInMe>();
		trigger.objectInArea = stone.gameObject;
		trigger.objectDestroy = glass.gameObject;
		Egg[] eggs = new Egg[3];
		for (int i = 0; i < 3; i++)
		{
			eggs[i] = Egg("egg" + (i + 1), 3.35f + 0.85f * i, -2.3f);
		}
		if (index == PiecesLevel)
		{
			Pieces(metal.gameObject, eggs[1].gameObject);
		}
	}

	/// <summary>
	/// Level 6's pieces. Over the dynamite: a rock, a stone that a blast throws three steps late into a
	/// zone that breaks the metal, and a link that a blast throws into a trigger that removes it. A
	/// clamp holds egg2 to the ground until a rift takes the ground away. A button restarts the level.
	/// </summary>
	private static void Pieces(GameObject metal, GameObject egg)
	{
		Thing("rock", null, -2.9f, -1.6f, 0.5f, 0.5f, false, 1f).AddComponent<ClassRock>();
		Breakable<ClassStoneOnBlow>("stoneOnBlow", -3.6f, -1.5f, 0.5f, 0.5f, null);
		Thing("link", null, -1f, -1.6f, 0.6f, 0.2f, false, 1f).AddComponent<ClassLink>();
		GameObject zone = Obj("tagZone", null, -5f, 0f);
		zone.AddComponent<BoxCollider2D>().isTrigger = true;
		ClassDestroyObjIfTagInMe tagZone = zone.AddComponent<ClassDestroyObjIfTagInMe>();
		tagZone.tagInArea = "stoneOnBlow";
		tagZone.objectDestroy = metal;
		GameObject remover = Obj("destroyOnTrigger", null, 2.5f, -0.8f);
		remover.AddComponent<BoxCollider2D>().isTrigger = true;
		remover.AddComponent<DestroyOnTrigger>();
		GameObject clamp = Obj("homut", null, 4.2f, -2.7f);
		BoxCollider2D grip = clamp.AddComponent<BoxCollider2D>();
		grip.size = new Vector2(0.1f, 0.1f);
		grip.isTrigger = true;
		clamp.AddComponent<ClassHomutEggToGround>().gameObjEgg = egg;
		Button reset = Btn("btnReset", null, null, null, -1.5f, 3.3f);
		reset.gameObject.AddComponent<ClassBtnReset>();
		reset.gameObject.AddComponent<ClassButtonReset>().bImage = reset.image;
	}

	/// <summary>
	/// An egg with its idle animations, crack, skeleton, look parts (wardrobe frames), slime and shards.
	/// </summary>
	public static Egg Egg(string name, float x, float y)
	{
		GameObject go = Thing(name, null, x, y, 0.8f, 0.8f, true, 2f);
		go.tag = "egg";
		Egg egg = go.AddComponent<Egg>();
		// Each clip ends by stopAnim; the fright clip replays itself while a disaster acts.
		egg.anim = Animate(go, Array.ConvertAll(new[] { "eggAnimStat", "eggAnimMorg", "eggAnimLookLeft", "eggAnimLookRight",
			"eggAnimJump", "eggAnimBol", "eggAnimSmeh", "eggAnimDyhanie", "eggAnimZevota2", "eggAnimEpidem", "eggAnimChih",
			"eggAnimChihDouble", "eggAnimStrah" }, s => s == "eggAnimStrah"
			? Anim(s, 1f, false, 0.9f, "stopIspugAnimation", 1f, "stopAnim") : Anim(s, 1f, false, 1f, "stopAnim")));
		egg.arrBol = Clips("bol", 4);
		egg.arrIspug = Clips("ispug", 2);
		egg.arrDyh = Clips("dyh", 3);
		egg.tresk = Clip("tresk");
		egg.chih = Clip("chih");
		egg.smeh = Clip("smeh");
		egg.zevota = Clip("zevota");
		egg.eggSliz = EggSliz;
		egg.oskolki = EggOsk;
		egg.areaEpidem = AreaEpidem;
		egg.distanceEpidem = DistanceEpidem;
		egg.eggTresch = Pic("eggTresch", go, 0, 0, 0.8f, 0.8f);
		egg.eggTresch.GetComponent<SpriteRenderer>().enabled = false;
		Animate(egg.eggTresch);
		egg.eggTresch.AddComponent<ClassEggTresch>().tresk = Clip("tresk");
		egg.tSkelet = Pic("tSkelet", go, 0, 0, 0.6f, 0.6f);
		egg.biggestCircle = go.GetComponent<Collider2D>();
		CircleCollider2D mass = Obj("massCircle", go).AddComponent<CircleCollider2D>();
		mass.radius = 0.2f;
		egg.massCircle = mass;
		GameObject telo = Obj("eggTelo", go);
		telo.tag = "partEgg";
		Animate(telo, Anim("telo", 40f / 60f, false));
		telo.AddComponent<ClassTeloEgg>();
		Pic("New Sprite", telo, 0, 0, 0.8f, 0.8f);
		// The look's other parts, whose frames the chosen look also picks (the hat hides with the default).
		Type[] parts = { typeof(ClassEggGlaza), typeof(ClassEggRot), typeof(ClassEggOchki), typeof(ClassEggShapka) };
		string[] clips = { "glaza", "rot", "ochki", "shapka" };
		for (int i = 0; i < parts.Length; i++)
		{
			GameObject part = Pic("egg" + parts[i].Name.Substring(8), go, 0, 0, 0.8f, 0.8f);
			part.tag = "partEgg";
			Animate(part, Anim(clips[i], 40f / 60f, false));
			part.AddComponent(parts[i]);
		}
		return egg;
	}

	/// <summary>
	/// A breakable object of kind T, tagged with its name, with its crack picture and shards.
	/// </summary>
	public static T Breakable<T>(string name, float x, float y, float w, float h, GameObject oskolki) where T : ClassDestroyObjects
	{
		GameObject go = Thing(name, null, x, y, w, h, false, 2f);
		go.tag = name;
		T obj = go.AddComponent<T>();
		obj.picCrak = Picture(name + "Crack", (int)(w * 100), (int)(h * 100));
		obj.oskolki = oskolki;
		return obj;
	}

	/// <summary>
	/// A sprite of the given size.
	/// </summary>
	public static GameObject Pic(string name, GameObject parent, float x, float y, float w, float h)
	{
		GameObject go = Obj(name, parent, x, y);
		go.AddComponent<SpriteRenderer>().sprite = Picture(name, (int)(w * 100), (int)(h * 100));
		return go;
	}

	/// <summary>
	/// A sprite with a box or circle collider of its size and, unless drag is negative, a body.
	/// </summary>
	public static GameObject Thing(string name, GameObject parent, float x, float y, float w, float h, bool circle, float drag)
	{
		GameObject go = Pic(name, parent, x, y, w, h);
		if (circle)
		{
			go.AddComponent<CircleCollider2D>().radius = w / 2;
		}
		else
		{
			go.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
		}
		if (drag >= 0)
		{
			Rigidbody2D body = go.AddComponent<Rigidbody2D>();
			body.drag = drag;
			body.angularDrag = 2f;
		}
		return go;
	}

	/// <summary>
	/// Three shards of the given kind that ClassOskolkiMasloAll throws apart.
	/// </summary>
	private static GameObject Shards(string name, Type kind)
	{
		GameObject root = Obj(name, null);
		root.AddComponent<ClassOskolkiMasloAll>();
		for (int i = 0; i < 3; i++)
		{
			Thing("oskolok", root, 0.2f * (i - 1), 0, 0.2f, 0.2f, true, 1f).AddComponent(kind);
		}
		return root;
	}

	private static void FireBallPrefab()
	{
		GameObject trace = Pic("trace", null, 0, 0, 0.3f, 0.3f);
		trace.AddComponent<ClassTraceFireBall>();
		GameObject iskra = Pic("iskra", null, 0, 0, 0.3f, 0.3f);
		iskra.AddComponent<ClassIskra>();
		Animate(iskra, Anim("iskra", 0.3f, false, 0.3f, "stopAnimate")).Play("iskra");
		GameObject part = Pic("boomPart", null, 0, 0, 0.1f, 0.1f);
		part.AddComponent<Rigidbody2D>().drag = 3f;
		GameObject boom = Obj("boom", null);
		boom.AddComponent<ClassBoom>().prefabPart = part;
		FireBall = Thing("fireBall", null, 0, 0, 0.6f, 0.6f, true, 5f);
		ClassFireBall ball = FireBall.AddComponent<ClassFireBall>();
		ball.prefabTrass = trace;
		ball.iskra = iskra;
		ball.blow = boom;
		ball.kRadiusBlow = 1.2f;
		ball.soundAction = Clip("ballAction");
		ball.soundIskry = Clip("ballIskry");
		ball.soundShip = Clip("ballShip");
		ball.soundBoom = Clip("ballBoom");
		ball.soundApie = Clip("ballApie");
	}

	/// <summary>
	/// One icon a disaster, each launching once, with the prefab it makes: the hive, the water, the
	/// wind's arrow and the rift's knife; or the fireball's icon alone.
	/// </summary>
	private static GameObject DisasterControler(bool fireballAlone)
	{
		GameObject root = Obj("disasterControler", null);
		root.AddComponent<ClassIconController>();
		Icon<ClassIconBallDisaster>(root, "iconBall", "Fireball", 1).prefabDisaster = FireBall;
		if (fireballAlone)
		{
			return root;
		}
		ClassIconBeeDisaster bees = Icon<ClassIconBeeDisaster>(root, "iconBees", "Bee swarm", 1);
		bees.prefabDisaster = Hive();
		bees.timeDisaster = 15;
		Icon<ClassIconFloodDisaster>(root, "iconFlood", "Flood", 1).prefabDisaster = Water();
		GameObject strelka = Pic("strelka", null, 0, 0, 1.2f, 0.5f);
		strelka.AddComponent<ClassStrelkaWind>();
		ClassIconWindDisaster wind = Icon<ClassIconWindDisaster>(root, "iconWind", "Wind", 1);
		wind.prefabDisaster = strelka;
		wind.timeDisaster = 16;
		Icon<ClassIconEpidemDisaster>(root, "iconEpidem", "Epidemic", 1);
		Icon<ClassIconSeismaDisaster>(root, "iconSeisma", "Earthquake", 1);
		GameObject nozh = Pic("nozh", null, 0, 0, 0.2f, 1.5f);
		nozh.AddComponent<ClassNozhRazlom>();
		Icon<ClassLandDisaster>(root, "iconRazlom", "Rift", 1).prefabDisaster = nozh;
		return root;
	}

	/// <summary>
	/// The epidemic's area (it infects the eggs it touches) and distance marker, and the piece a split
	/// ground is made of (as the level's ground, whose picture it crops).
	/// </summary>
	private static void DisasterParts()
	{
		AreaEpidem = Pic("areaEpidem", null, 0, 0, 1.2f, 1.2f);
		CircleCollider2D area = AreaEpidem.AddComponent<CircleCollider2D>();
		area.radius = 0.6f;
		area.isTrigger = true;
		AreaEpidem.AddComponent<ClassEpidemArea>();
		DistanceEpidem = Pic("distanceEpidem", null, 0, 0, 1.2f, 1.2f);
		GroundPiece = Thing("ground", null, 0, 0, 13f, 1f, false, 0);
		GroundPiece.GetComponent<Rigidbody2D>().isKinematic = true;
		GroundPiece.tag = "ground";
		ClassGround piece = GroundPiece.AddComponent<ClassGround>();
		piece.matLine = new Material();
		piece.ground = GroundPiece;
	}

	/// <summary>
	/// The hive with six bees, each flapping its wings.
	/// </summary>
	private static GameObject Hive()
	{
		GameObject uley = Pic("uley", null, 0, 0, 0.8f, 0.8f);
		uley.AddComponent<ClassUley>();
		for (int i = 0; i < 6; i++)
		{
			GameObject bee = Thing("bee", uley, 0.25f * (i % 3 - 1), 0.25f * (i / 3) - 0.12f, 0.2f, 0.2f, true, 0);
			bee.tag = "bee";
			bee.GetComponent<Rigidbody2D>().mass = 0.02f;
			bee.AddComponent<ClassBee>();
			Pic("wings", bee, 0, 0.1f, 0.2f, 0.1f).AddComponent<ClassBeeWings>();
		}
		return uley;
	}

	/// <summary>
	/// The water, wider than the screen, with the trigger that puts out fire.
	/// </summary>
	private static GameObject Water()
	{
		GameObject water = Thing("water", null, 0, 0, 16f, 4f, false, -1);
		water.tag = "water";
		water.GetComponent<Collider2D>().isTrigger = true;
		water.AddComponent<Rigidbody2D>().isKinematic = true;
		water.AddComponent<ClassWaterDisaster>();
		BoxCollider2D trigger = Obj("triggerWater", water).AddComponent<BoxCollider2D>();
		trigger.size = new Vector2(16f, 4f);
		trigger.isTrigger = true;
		return water;
	}

	public static T Icon<T>(GameObject controler, string name, string nameDisaster, int countStart) where T : ClassBaseIconDisaster
	{
		T icon = Pic(name, controler, 0, 0, 0.8f, 0.8f).AddComponent<T>();
		icon.nameDisaster = nameDisaster;
		icon.countStart = countStart;
		icon.textCount = Label("count", icon.gameObject);
		return icon;
	}

	/// <summary>
	/// The level's buttons, score, timer and level number, and the play-free promo that the promo
	/// button opens.
	/// </summary>
	private static void LevelMenu()
	{
		GameObject root = Obj("levelMenu", null);
		ClassLevelMenu menu = root.AddComponent<ClassLevelMenu>();
		GameObject canvas = Obj("Canvas", root);
		canvas.AddComponent<Canvas>();
		Label("timer", canvas);
		menu.textLevel = Label("textLevel", canvas);
		menu.textLevelBlack = Label("textLevelBlack", canvas);
		menu.soundClick = Clip("click");
		menu.soundClickIcon = Clip("clickIcon");
		GameObject panel = Obj("panelButtons", canvas, 0, 3.3f);
		menu.butPause = MenuBtn("butPause", panel, menu, "onClickPause", 6f);
		menu.butShop = MenuBtn("butShop", panel, menu, "onClickWardrobe", 5f);
		menu.butAds = MenuBtn("butAds", panel, menu, "onClickAds", 4f);
		menu.butSkip = MenuBtn("butSkip", panel, menu, "onClickSkip", 3f);
		menu.butIconPromo = MenuBtn("butIconPromo", panel, null, null, 2f);
		menu.scores = Obj("scores", canvas, 0, 3.3f);
		menu.objForHideIfRunTimer1 = menu.scores;
		ClassScores scores = menu.scores.AddComponent<ClassScores>();
		scores.textScores = Label("textScores", menu.scores);
		scores.imageFon = menu.scores.AddComponent<Image>();

		GameObject promo = Obj("playFree", canvas);
		Animate(promo, Anim("animFreeInLevel", 0.5f, false, 0.5f, "stopAfterStart"),
			Anim("animCloseFreeInLevel", 0.5f, false, 0.5f, "stopAfterClose")).updateMode = AnimatorUpdateMode.UnscaledTime;
		ClassPlayFreeInLevel free = promo.AddComponent<ClassPlayFreeInLevel>();
		free.arrGameObj = new[] { panel };
		free.butGooglePlay = Btn("butGooglePlay", promo, free, "ckickPW");
		free.butAppStore = Btn("butAppStore", promo, free, "ckickPW");
		Btn("butClosePromo", promo, free, "closeAnimFree");
		menu.butIconPromo.onClick.AddPersistentListener(promo, "SetActive");
		menu.butIconPromo.onClick.AddPersistentListener(free, "startAnimFree");
		Prefab(root);
	}

	private static Button MenuBtn(string name, GameObject parent, Component target, string method, float x)
	{
		Button b = Btn(name, parent, target, method, x);
		b.gameObject.AddComponent<ClassBaseButton>().bImage = b.image;
		return b;
	}

	/// <summary>
	/// The pause slider and the complete slider (with its left promo and right ad panels).
	/// </summary>
	private static void Sliders()
	{
		GameObject root;
		ClassSliderPause pause = Slider<ClassSliderPause>("sliderPause", out root);
		PauseParts(pause);
		Btn("butReset", pause.gameObject, pause, "clickReset", -3f, -1f);
		Btn("butSelector", pause.gameObject, pause, "clickSelector", -1.5f, -1f);
		Btn("butNext", pause.gameObject, pause, "clickNextFromPause", 0, -1f);
		Btn("butWardrobe", pause.gameObject, pause, "clickWardrobe", 1.5f, -1f);
		Btn("butShop", pause.gameObject, pause, "clickShopCoins", 3f, -1f);
		Btn("butRate", pause.gameObject, pause, "clickRate", 0, 1f);
		Prefab(root);

		ClassSliderCompleteLevel complete = Slider<ClassSliderCompleteLevel>("sliderCompleteLevel", out root);
		GameObject move = complete.gameObject;
		PauseParts(complete);
		complete.currentText = Label("currentText", move);
		complete.bestText = Label("bestText", move);
		complete.butReset = CompleteBtn("butReset", complete, "clickReset", -1.5f);
		complete.butSelector = CompleteBtn("butSelector", complete, "clickSelector", 0);
		complete.butNext = CompleteBtn("butNext", complete, "clickNextFromComplete", 1.5f);
		Btn("butBrokenEggs", move, complete, "onClickBrokenEggs", 0, 1.5f);
		complete.eggxellent = Obj("eggxellent", move);
		Animate(complete.eggxellent, Anim("eggxellent", 1f, false));
		complete.eggxellent.AddComponent<ClassEggcellent>();
		complete.soundFanfar = Clip("fanfar");
		GameObject canvas = root.transform.Find("Canvas").gameObject;
		ClassSliderCompleteLeft left = Ui("sliderLeft", canvas, -4.5f, -2f, 300, 200).AddComponent<ClassSliderCompleteLeft>();
		left.butGooglePlay = Btn("butGooglePlay", left.gameObject, left, "clickButGoogle");
		left.butAppStore = Btn("butAppStore", left.gameObject, left, "clickButAppstore");
		left.butIconPancho = Btn("butIconPancho", left.gameObject, left, "clickIconPancho");
		left.butIconSnail = Btn("butIconSnail", left.gameObject, left, "clickIconSnail");
		ClassSliderCompleteRight right = Ui("sliderRight", canvas, 4.5f, -2f, 300, 200).AddComponent<ClassSliderCompleteRight>();
		Btn("butAdsComplete", right.gameObject, right, "clickAds");
		Prefab(root);
	}

	private static void PauseParts(ClassSliderPause slider)
	{
		slider.debugConsol = Label("debugConsol", slider.gameObject);
		slider.coinsCounter = CoinsCounter(slider.gameObject, 0, 2f);
	}

	private static Button CompleteBtn(string name, ClassSliderCompleteLevel slider, string method, float x)
	{
		Button b = Btn(name, slider.gameObject, slider, method, x, -1.5f);
		Animate(b.gameObject);
		b.gameObject.AddComponent<ClassButInSliderComplete>();
		return b;
	}
}
