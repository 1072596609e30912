using UnityEngine;

/// <summary>
/// The shop's tabs and scroller: opens the tab saved under PREFS_NAME_OPEN, starts the store once the
/// sliders are up, and scrolls the open tab's icons by dragging. A drag sets IsWasMove so that the
/// icon under the release is not bought; IsLockMove (a locked icon or an open dialog) stops it.
/// </summary>
public class ClassShopScroll : MonoBehaviour
{
	public static string COINTS = "COINTS";
	public static string WARDROBE = "WARDROBE";
	public static string REMOVEADS = "REMOVEADS";
	public static string PREFS_NAME_OPEN = "PREFS_NAME_OPEN";
	public static string WARDROBE_SELECTED_WAS = "WARDROBE_SELECTED_WAS";

	public static bool IsLockMove = false;
	public static bool IsWasMove = false;

	public static ClassShopScroll ShopScroll = null;

	[HideInInspector]
	public string nameOpenMode = string.Empty;

	public GameObject sliderCoints;
	public GameObject sliderWardrobe;
	public GameObject sliderRemoveAds;

	/// <summary>
	/// The last icon of a tab may be scrolled left up to this x.
	/// </summary>
	public float xRightIcon = 6f;

	public AudioClip soundClick;
	[HideInInspector]
	public AudioSource audioSours;

	private Transform tabMove;
	private bool isDown;
	private float xStartMouse;
	private float xStartTab;

	void Awake()
	{
		ShopScroll = this;
		IsLockMove = false;
		IsWasMove = false;
	}

	/// <summary>
	/// Runs after the sliders and icons have started, so that the store's answer reaches them.
	/// </summary>
	void Start()
	{
		audioSours = gameObject.AddComponent<AudioSource>();
		openMode(PlayerPrefs.GetString(PREFS_NAME_OPEN, REMOVEADS));
		Purchaser.InitializePurchasing();
	}

	public void clickCoints(bool isFromWardrobe = false)
	{
		openMode(COINTS);
	}

	public void clickWardrobe()
	{
		openMode(WARDROBE);
	}

	public void clickRemoveAds()
	{
		openMode(REMOVEADS);
	}

	private void openMode(string mode)
	{
		print("ClassShopScroll openMode " + mode);
		nameOpenMode = mode;
		PlayerPrefs.SetString(PREFS_NAME_OPEN, mode);
		sliderCoints.SetActive(mode == COINTS);
		sliderWardrobe.SetActive(mode == WARDROBE);
		sliderRemoveAds.SetActive(mode == REMOVEADS);
		tabMove = mode == COINTS ? sliderCoints.transform : mode == WARDROBE ? sliderWardrobe.transform : sliderRemoveAds.transform;
		IsLockMove = false;
		if (mode == COINTS)
		{
			ClassSliderCoints.SliderCoints.testConnected();
		}
		if (mode == REMOVEADS)
		{
			ClassIconSliderRemoveads.TestConnectedAll();
		}
		if (mode == WARDROBE)
		{
			PlayerPrefs.SetInt(WARDROBE_SELECTED_WAS, 1);
		}
		findNeedsIcon();
	}

	/// <summary>
	/// A tap on an icon: the click sound.
	/// </summary>
	public void clickOnIconSlider()
	{
		Sound.Play(audioSours, soundClick, 1, false, false, true);
	}

	/// <summary>
	/// Scrolls the open tab back to its first icon (the coin packs appear once the store answers).
	/// </summary>
	public void findNeedsIcon()
	{
		tabMove.localPosition = new Vector3(0, tabMove.localPosition.y, tabMove.localPosition.z);
	}

	void Update()
	{
		if (Input.GetMouseButton(0))
		{
			float x = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
			if (!isDown)
			{
				isDown = true;
				IsWasMove = false;
				xStartMouse = x;
				xStartTab = tabMove.localPosition.x;
			}
			else if (!IsLockMove && (IsWasMove || Mathf.Abs(x - xStartMouse) > 0.2f))
			{
				IsWasMove = true;
				float right = 0;
				foreach (Transform icon in tabMove)
				{
					right = Mathf.Max(right, icon.localPosition.x);
				}
				float newX = Mathf.Clamp(xStartTab + x - xStartMouse, Mathf.Min(0, xRightIcon - right), 0);
				tabMove.localPosition = new Vector3(newX, tabMove.localPosition.y, tabMove.localPosition.z);
			}
		}
		else if (isDown)
		{
			// The release frame keeps IsWasMove for the icon under the pointer.
			isDown = false;
		}
		else
		{
			IsWasMove = false;
		}
	}

	void OnDestroy()
	{
		ShopScroll = null;
	}
}
