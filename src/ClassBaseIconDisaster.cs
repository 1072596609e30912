using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// One disaster icon of the level's disaster controller. A press on it selects it (a second press, or
/// choosing another, unselects it); a press on the field while it is selected launches its disaster
/// there. By default the launch makes prefabDisaster at the point, and the disaster ends on its closing
/// notification (nameEventOver) or when the object made is gone. A subclass may change the press on
/// the field (pressField), the launch (launchDisaster) and the stop (stopDisaster).
/// </summary>
public class ClassBaseIconDisaster : MonoBehaviour
{
	public static string MOUSE_DOWN_HAPPENED = "MOUSE_DOWN_HAPPENED";
	public static string DISASTER_SELECTED = "DISASTER_SELECTED";
	public static string DISASTER_UNSELECTED = "DISASTER_UNSELECTED";
	public static string DISASTER_START = "DISASTER_START";
	public static string DISASTER_OVER = "DISASTER_OVER";

	/// <summary>
	/// Every icon of the level, kept by Awake and OnDestroy.
	/// </summary>
	public static ArrayList ArrIconDisasterObjClass = new ArrayList();

	/// <summary>
	/// Set by a press on an icon, so that no egg takes it; the level controller clears it.
	/// </summary>
	public static bool IsMouseEventHappened = false;

	/// <summary>
	/// The icon chosen now, or null.
	/// </summary>
	public static ClassBaseIconDisaster SelectedIcon = null;

	private static ArrayList ArrNameStarted = new ArrayList();

	/// <summary>
	/// Shown while selected; a started one is what ClassDynamicObjects.ignorWakeUpFromDisaster matches.
	/// </summary>
	public string nameDisaster = string.Empty;
	public int countStart = 1;
	public GameObject prefabDisaster;
	public string nameEventOver = string.Empty;
	public Text textCount;
	public float radiusTouch = 0.45f;
	/// <summary>
	/// Seconds a timed disaster acts (see startTimer).
	/// </summary>
	public int timeDisaster;

	[HideInInspector]
	public Vector3 tempPos;
	[HideInInspector]
	public bool isWorking;

	protected GameObject cloneDisaster;

	protected virtual void Awake()
	{
		ArrIconDisasterObjClass.Add(this);
	}

	public virtual void Start()
	{
		showCount();
	}

	public virtual void Update()
	{
		// A disaster whose object is gone (cancelled, or removed otherwise) has ended.
		if (isWorking && !ReferenceEquals(cloneDisaster, null) && cloneDisaster == null)
		{
			endDisaster();
		}
	}

	public static void ClearStatic()
	{
		IsMouseEventHappened = false;
		SelectedIcon = null;
		ArrNameStarted.Clear();
	}

	public static ArrayList GetNameStartedDisasters()
	{
		return ArrNameStarted;
	}

	/// <summary>
	/// Called by the level controller on each press and release, before the eggs: a press on an icon
	/// is the icon's, a press elsewhere goes to the selected icon.
	/// </summary>
	public static void TestMouseNeast(bool isWasDown)
	{
		if (!isWasDown)
		{
			return;
		}
		Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		pos.z = 0;
		ClassBaseIconDisaster icon = null;
		float minDist = float.MaxValue;
		foreach (ClassBaseIconDisaster cur in ArrIconDisasterObjClass)
		{
			float dist = Vector2.Distance(pos, cur.transform.position);
			if (dist < cur.radiusTouch && dist < minDist && cur.gameObject.activeInHierarchy)
			{
				minDist = dist;
				icon = cur;
			}
		}
		if (icon != null)
		{
			IsMouseEventHappened = true;
			NotificationCenter.getI.postNotification(MOUSE_DOWN_HAPPENED, icon.gameObject);
			icon.pressIcon();
		}
		else if (SelectedIcon != null)
		{
			SelectedIcon.pressField(pos);
		}
	}

	/// <summary>
	/// The chosen icon is unselected; another is chosen if it has a launch left and is not acting.
	/// </summary>
	void pressIcon()
	{
		if (SelectedIcon == this)
		{
			unselect();
			return;
		}
		if (countStart <= 0 || isWorking)
		{
			return;
		}
		if (SelectedIcon != null)
		{
			SelectedIcon.unselect();
		}
		SelectedIcon = this;
		ClassNameDisasterSlider.Instance.show(nameDisaster);
		tellHints(1);
		NotificationCenter.getI.postNotification(DISASTER_SELECTED, gameObject);
	}

	public virtual void unselect()
	{
		SelectedIcon = null;
		ClassNameDisasterSlider.Instance.hide();
		tellHints(0);
		NotificationCenter.getI.postNotification(DISASTER_UNSELECTED, gameObject);
	}

	public virtual void pressField(Vector3 pos)
	{
		startDisaster(pos);
	}

	/// <summary>
	/// Uses a launch: the selection and the hints go, DISASTER_START is posted, then the disaster is made.
	/// </summary>
	public void startDisaster(Vector3 pos)
	{
		SelectedIcon = null;
		ClassNameDisasterSlider.Instance.hide();
		countStart--;
		showCount();
		isWorking = true;
		ArrNameStarted.Add(nameDisaster);
		tellHints(2);
		NotificationCenter.getI.postNotification(DISASTER_START, gameObject);
		launchDisaster(pos);
	}

	public virtual void launchDisaster(Vector3 pos)
	{
		if (nameEventOver != string.Empty)
		{
			NotificationCenter.getI.addCallback(nameEventOver, disasterOver);
		}
		if (prefabDisaster != null)
		{
			cloneDisaster = Instantiate(prefabDisaster, pos, Quaternion.identity);
		}
	}

	void disasterOver(object sender)
	{
		endDisaster();
	}

	/// <summary>
	/// The disaster's object is removed and DISASTER_OVER posted.
	/// </summary>
	public virtual void endDisaster()
	{
		if (!isWorking)
		{
			return;
		}
		isWorking = false;
		NotificationCenter.getI.removeCallback(nameEventOver, disasterOver);
		if (cloneDisaster != null)
		{
			Destroy(cloneDisaster);
		}
		NotificationCenter.getI.postNotification(DISASTER_OVER, gameObject);
	}

	/// <summary>
	/// Counts timeDisaster seconds down on the level menu's timer, then stops the disaster.
	/// </summary>
	protected void startTimer()
	{
		StartCoroutine("countDown");
	}

	IEnumerator countDown()
	{
		for (int t = timeDisaster; t > 0; t--)
		{
			ClassLevelMenu.ShowDisasterTimer(t);
			yield return new WaitForSeconds(1f);
		}
		stopDisaster();
	}

	protected void stopTimer()
	{
		StopCoroutine("countDown");
		ClassLevelMenu.HideDisasterTimer();
	}

	/// <summary>
	/// Stops a disaster that still acts when every egg is gone: its object is removed, which ends it.
	/// </summary>
	public virtual void stopDisaster()
	{
		if (cloneDisaster != null)
		{
			Destroy(cloneDisaster);
		}
		else
		{
			endDisaster();
		}
	}

	/// <summary>
	/// Launches left; an icon with none is dimmed.
	/// </summary>
	void showCount()
	{
		if (textCount != null)
		{
			textCount.text = countStart.ToString();
		}
		SpriteRenderer pic = GetComponent<SpriteRenderer>();
		if (pic != null)
		{
			Color c = pic.material.color;
			c.a = countStart > 0 ? 1f : 0.4f;
			pic.material.color = c;
		}
	}

	/// <summary>
	/// Tells the hint objects that an icon was unselected (0), selected (1) or launched (2); the rift's
	/// finger hears only the rift's icon.
	/// </summary>
	void tellHints(int what)
	{
		ClassFingerSelect select = ClassFingerSelect.FingerSelect;
		ClassFingerStart start = ClassFingerStart.FingerStart;
		ClassFingerStartRazlom razlom = this is ClassLandDisaster ? ClassFingerStartRazlom.FingerStartRazlom : null;
		if (what == 1)
		{
			if (select != null) select.iconSelected();
			if (start != null) start.iconSelected();
			if (razlom != null) razlom.iconSelected();
			if (ClassPicBoom.PicBoom != null) ClassPicBoom.PicBoom.iconSelected();
		}
		else if (what == 0)
		{
			if (select != null) select.iconUnselected();
			if (start != null) start.iconUnselected();
			if (razlom != null) razlom.iconUnselected();
		}
		else
		{
			if (select != null) select.iconStart();
			if (start != null) start.iconStart();
			if (razlom != null) razlom.iconStart();
		}
	}

	protected virtual void OnDestroy()
	{
		ArrIconDisasterObjClass.Remove(this);
	}
}
