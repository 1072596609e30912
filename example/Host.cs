using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Host;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: builds the scenes and prefabs that the scripts load, starts the game at the
/// Preloader scene and runs typed commands (standard input, or the file given as argument):
/// frames N, tap X Y, hold X Y N, drag X1 Y1 X2 Y2 N, click NAME, show, prefs.
/// Each area of the game adds its prefabs and scenes in its own file (MenuScenes.cs...).
/// </summary>
public static partial class Host
{
	/// <summary>Build indexes: Preloader 0, the levels 1 to ClassFlags.CountLevels, then these.</summary>
	public static readonly string[] NamedScenes = { "Menu", "Selector", "Story", "Shop", "Credits", "UnityAds" };

	private static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
	private static Action<int> LevelScene;

	static partial void MenuPrefabs();

	static partial void SelectorPrefabs();

	static partial void LevelPrefabs();

	static partial void DisasterPrefabs();

	static partial void ShopPrefabs();

	public static void Main(string[] args)
	{
		Start();
		TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
		string line;
		while ((line = input.ReadLine()) != null && line.Trim() != "quit")
		{
			Run(line);
		}
	}

	/// <summary>Forgets everything, builds the prefabs and loads the Preloader scene.</summary>
	public static void Start()
	{
		Engine.Reset();
		Engine.SceneBuilder = BuildScene;
		Engine.SceneIndex = SceneIndex;
		Engine.SceneName = SceneName;
		Engine.AssetMode = true;
		MenuPrefabs();
		SelectorPrefabs();
		LevelPrefabs();
		DisasterPrefabs();
		ShopPrefabs();
		Engine.AssetMode = false;
		SceneManager.LoadScene("Preloader");
		Engine.Frame();
	}

	public static int SceneIndex(string name)
	{
		if (name == "Preloader") return 0;
		if (name.StartsWith("Level") && int.TryParse(name.Substring(5), out int n)) return n;
		int i = Array.IndexOf(NamedScenes, name);
		return i < 0 ? -1 : ClassFlags.CountLevels + 1 + i;
	}

	public static string SceneName(int index)
	{
		if (index == 0) return "Preloader";
		if (index <= ClassFlags.CountLevels) return "Level" + index;
		int i = index - ClassFlags.CountLevels - 1;
		return i < NamedScenes.Length ? NamedScenes[i] : "Scene" + index;
	}

	/// <summary>A scene that nothing builds is loaded empty, with only its camera.</summary>
	private static void BuildScene(string name, int index)
	{
		Console.WriteLine("Scene " + name);
		GameObject cam = Obj("Main Camera", null, 0, 0);
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>();
		if (Scenes.TryGetValue(name, out Action build)) build();
		else if (index >= 1 && index <= ClassFlags.CountLevels && LevelScene != null) LevelScene(index);
	}

	public static void Run(string line)
	{
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		switch (w[0])
		{
			case "frames": Engine.Frames(int.Parse(w[1])); break;
			case "tap": Press(F(w[1]), F(w[2]), 1); break;
			case "hold": Press(F(w[1]), F(w[2]), int.Parse(w[3])); break;
			case "drag": Drag(F(w[1]), F(w[2]), F(w[3]), F(w[4]), int.Parse(w[5])); break;
			case "click": Click(string.Join(" ", w.Skip(1))); break;
			case "show": Show(); break;
			case "prefs":
				foreach (var p in PlayerPrefs.All) Console.WriteLine(p.Key + " = " + p.Value);
				break;
			default: Console.WriteLine("Unknown command " + w[0]); break;
		}
	}

	private static float F(string s) { return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture); }

	/// <summary>Presses at a world point for some frames: the colliders there get OnMouseDown, then OnMouseUp.</summary>
	public static void Press(float x, float y, int frames)
	{
		Vector3 screen = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
		Collider2D[] under = Physics2D.OverlapPointAll(new Vector2(x, y));
		Input.SetPointer(screen, true);
		foreach (Collider2D c in under) c.gameObject.SendMessage("OnMouseDown");
		Engine.Frames(frames);
		Input.SetPointer(screen, false);
		foreach (Collider2D c in under)
		{
			if (c != null) c.gameObject.SendMessage("OnMouseUp");
		}
		Engine.Frame();
	}

	/// <summary>Presses at one world point, moves to another over some frames and lets go there.</summary>
	public static void Drag(float x1, float y1, float x2, float y2, int frames)
	{
		for (int i = 0; i <= frames; i++)
		{
			float k = (float)i / frames;
			Input.SetPointer(Camera.main.WorldToScreenPoint(new Vector3(x1 + (x2 - x1) * k, y1 + (y2 - y1) * k, 0)), true);
			Engine.Frame();
		}
		Input.SetPointer(Input.mousePosition, false);
		Engine.Frame();
	}

	/// <summary>
	/// Clicks the newest active object of that name: a button is selected, its onClick runs and the
	/// pointer is let go on it; any other object is pressed and let go.
	/// </summary>
	public static void Click(string name)
	{
		GameObject go = Engine.Objects.LastOrDefault(g => g.name == name && g.activeInHierarchy);
		if (go == null)
		{
			Console.WriteLine("No active object " + name);
			return;
		}
		Button button = go.GetComponent<Button>();
		if (button != null && (!button.enabled || !button.interactable))
		{
			Console.WriteLine(name + " cannot be clicked now");
			return;
		}
		try
		{
			if (button != null)
			{
				foreach (ISelectHandler h in go.GetComponents<ISelectHandler>()) h.OnSelect(new BaseEventData());
				button.onClick.Invoke();
			}
			else go.SendMessage("OnMouseDown");
			foreach (IPointerUpHandler h in go.GetComponents<IPointerUpHandler>()) h.OnPointerUp(new PointerEventData());
			if (button == null) go.SendMessage("OnMouseUp");
		}
		catch (Exception e)
		{
			Engine.Error(e);
		}
	}

	/// <summary>Prints the active scene and its active objects, with their texts and where colliders are.</summary>
	public static void Show()
	{
		Scene s = SceneManager.GetActiveScene();
		Console.WriteLine("Scene " + s.name + " (" + s.buildIndex + ")");
		foreach (GameObject go in Engine.Objects)
		{
			if (go.transform.parent == null && go.activeInHierarchy) Print(go.transform, 1);
		}
	}

	private static void Print(Transform t, int depth)
	{
		string line = new string(' ', depth * 2) + t.name;
		Text text = t.GetComponent<Text>();
		if (text != null && text.enabled && text.text != string.Empty) line += " \"" + text.text.Replace("\n", "\\n") + "\"";
		if (t.GetComponent<Collider2D>() != null) line += " at " + (Vector2)t.position;
		Console.WriteLine(line);
		foreach (Transform child in t)
		{
			if (child.gameObject.activeSelf) Print(child, depth + 1);
		}
	}

	// ---- building blocks for scenes and prefabs ----

	public static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>A UI object with a RectTransform of the given size in pixels (100 a world unit).</summary>
	public static GameObject Ui(string name, GameObject parent, float x, float y, float width, float height)
	{
		GameObject go = Obj(name, parent, x, y);
		go.AddComponent<RectTransform>().rect = new Rect(0, 0, width, height);
		return go;
	}

	public static Text Label(string name, GameObject parent, string text = "")
	{
		Text t = Obj(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	/// <summary>A button that calls the method on the target, as the inspector wires it.</summary>
	public static Button Btn(string name, GameObject parent, Component target, string method, float x = 0, float y = 0)
	{
		GameObject go = Obj(name, parent, x, y);
		go.AddComponent<Image>();
		Button b = go.AddComponent<Button>();
		if (target != null) b.onClick.AddPersistentListener(target, method);
		return b;
	}

	public static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	public static AudioClip[] Clips(string name, int count)
	{
		return Enumerable.Range(1, count).Select(i => Clip(name + i)).ToArray();
	}

	public static Sprite Picture(string name, int width = 100, int height = 100)
	{
		Sprite s = Sprite.Create(new Texture2D(width, height), new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
		s.name = name;
		return s;
	}

	/// <summary>A clip of that length; events are pairs of a time and the message it sends.</summary>
	public static AnimationClip Anim(string name, float length, bool loop, params object[] events)
	{
		var clip = new AnimationClip { name = name, length = length, isLooping = loop };
		for (int i = 0; i + 1 < events.Length; i += 2)
		{
			clip.AddEvent(new AnimationEvent { time = Convert.ToSingle(events[i]), functionName = (string)events[i + 1] });
		}
		return clip;
	}

	public static Animator Animate(GameObject go, params AnimationClip[] clips)
	{
		Animator a = go.AddComponent<Animator>();
		a.runtimeAnimatorController = new RuntimeAnimatorController { animationClips = clips };
		return a;
	}

	/// <summary>Serves a prefab to Resources.Load under its name.</summary>
	public static GameObject Prefab(GameObject root)
	{
		Resources.Register(root.name, root);
		return root;
	}

	/// <summary>
	/// A pop-up as ClassBaseMenuSlider expects it: the root (its mainParent) holds a Canvas with the
	/// backdrop panel and the moving panel that carries the script, waiting above the screen.
	/// </summary>
	public static T Slider<T>(string name, out GameObject root) where T : ClassBaseMenuSlider
	{
		root = Obj(name, null);
		GameObject canvas = Obj("Canvas", root);
		canvas.AddComponent<Canvas>();
		canvas.AddComponent<ClassCanvasSliders>();
		GameObject panel = Obj("panel", canvas);
		panel.AddComponent<Image>();
		panel.AddComponent<CanvasRenderer>();
		T slider = Ui("PanelMove", canvas, 0, 12, 800, 500).AddComponent<T>();
		slider.mainParent = root;
		slider.panel = panel;
		slider.soundSliderStart = Clip("sliderStart");
		slider.soundSliderOver = Clip("sliderOver");
		slider.soundClick = Clip("click");
		Btn("butClose", slider.gameObject, slider, "clickClose", 3.5f, 2f);
		return slider;
	}
}
