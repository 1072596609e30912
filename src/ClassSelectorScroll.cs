using UnityEngine;

/// <summary>
/// The level selector's scroller: the level icons are its children. A drag with the pointer held
/// moves them up and down and sets isMoveWas, so the icon under its release is not chosen; the next
/// press clears it. At start the current level comes to the screen's middle.
/// </summary>
public class ClassSelectorScroll : MonoBehaviour
{
	public static ClassSelectorScroll SelectorScroll = null;

	[HideInInspector]
	public bool isMoveWas;

	/// <summary>
	/// How far the pointer moves, in world units, before a press is a drag.
	/// </summary>
	public float minMove = 0.2f;

	/// <summary>
	/// The lowest and the highest icon stop this far from the screen's middle.
	/// </summary>
	public float border = 3f;

	public AudioClip soundClick;
	private AudioSource audioSours;

	private float minY, maxY, pressY, startY, goY;
	private bool isPress, isGo;
	private Vector3 velocity;

	void Awake()
	{
		SelectorScroll = this;
	}

	void Start()
	{
		audioSours = gameObject.AddComponent<AudioSource>();
		minY = float.MaxValue;
		maxY = float.MinValue;
		foreach (Transform icon in transform)
		{
			minY = Mathf.Min(minY, icon.localPosition.y);
			maxY = Mathf.Max(maxY, icon.localPosition.y);
		}
		// The icons find the current one in their Start, so it is looked for once they all started.
		Invoke("goCurrent", 0f);
	}

	private void goCurrent()
	{
		setPosY(transform.position.y - ClassIconLevel.GetCurrentPositionY());
	}

	/// <summary>
	/// Scrolls smoothly until the icon now at height y is in the middle.
	/// </summary>
	public void goNewPosY(float y)
	{
		goY = clampY(transform.position.y - y);
		isGo = true;
	}

	/// <summary>
	/// A level was chosen: the click sounds and the map holds still while the level loads.
	/// </summary>
	public void clickOnIconLevel()
	{
		Sound.Play(audioSours, soundClick, 1f, false, false, true);
		enabled = false;
	}

	void Update()
	{
		if (Input.GetMouseButton(0))
		{
			float pointerY = Camera.main.ScreenToWorldPoint(Input.mousePosition).y;
			if (!isPress)
			{
				isPress = true;
				isMoveWas = false;
				isGo = false;
				pressY = pointerY;
				startY = transform.position.y;
			}
			if (Mathf.Abs(pointerY - pressY) > minMove)
			{
				isMoveWas = true;
			}
			if (isMoveWas)
			{
				setPosY(startY + pointerY - pressY);
			}
		}
		else
		{
			isPress = false;
			if (isGo)
			{
				Vector3 pos = transform.position;
				transform.position = Vector3.SmoothDamp(pos, new Vector3(pos.x, goY, pos.z), ref velocity, 0.3f);
			}
		}
	}

	private void setPosY(float y)
	{
		Vector3 pos = transform.position;
		transform.position = new Vector3(pos.x, clampY(y), pos.z);
	}

	/// <summary>
	/// The lowest and the highest icon stay within border of the screen's middle.
	/// </summary>
	private float clampY(float y)
	{
		return Mathf.Clamp(y, border - maxY, -border - minY);
	}

	void OnDestroy()
	{
		SelectorScroll = null;
	}
}
