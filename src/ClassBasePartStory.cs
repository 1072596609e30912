using UnityEngine;
using System.Collections;

/// <summary>
/// A panel that flies in: it starts at getPointOutOfScreen and, once the panel started before it is
/// home, waits pauseStart seconds and tweens home over timeGo with easeType, ending in stopedInHome.
/// createFinish puts it home at once.
/// </summary>
public class ClassBasePartStory : ClassBaseGameObject
{
	/// <summary>
	/// The live panels in the order they started; each flies after the one before it.
	/// </summary>
	private static ArrayList ArrParts = new ArrayList();

	public float timeGo = 1f;
	public float pauseStart = 0f;

	protected iTween.EaseType easeType = iTween.EaseType.linear;
	protected Vector3 startScale;
	protected Vector3 homePos;
	private bool isStartWas;
	private bool isHomeWas;

	public virtual void Awake()
	{
		startScale = transform.localScale;
	}

	public override void Start()
	{
		base.Start();
		ArrParts.Add(this);
		homePos = transform.position;
		transform.position = getPointOutOfScreen();
		transform.localScale = startScale;
		StartCoroutine(waitTurn());
	}

	private IEnumerator waitTurn()
	{
		// One frame lets the subclass's Start set the ease and the pause.
		yield return null;
		int ind = ArrParts.IndexOf(this);
		while (ind > 0 && !((ClassBasePartStory)ArrParts[ind - 1]).isHomeWas)
		{
			yield return null;
			ind = ArrParts.IndexOf(this);
		}
		yield return new WaitForSeconds(pauseStart);
		if (!isStartWas)
		{
			startTween();
		}
	}

	/// <summary>
	/// By default the panel comes in from the left.
	/// </summary>
	public virtual Vector3 getPointOutOfScreen()
	{
		float width = GetComponent<RectTransform>().rect.size.x / 100f;
		return new Vector3(-worldScreenSize.x - width * 1.2f, transform.position.y, transform.position.z);
	}

	public virtual void startTween()
	{
		isStartWas = true;
		Hashtable iTweenArgs = new Hashtable();
		iTweenArgs.Add("position", homePos);
		iTweenArgs.Add("time", timeGo);
		iTweenArgs.Add("looptype", iTween.LoopType.none);
		iTweenArgs.Add("easetype", easeType);
		iTweenArgs.Add("oncomplete", "stopedInHome");
		iTween.MoveTo(gameObject, iTweenArgs);
	}

	public virtual void stopedInHome()
	{
		isHomeWas = true;
	}

	public virtual void createFinish()
	{
		isStartWas = true;
		foreach (iTween tween in GetComponents<iTween>())
		{
			// A destroyed tween still runs until the frame ends: stopped now, it moves nothing more.
			tween.enabled = false;
			Destroy(tween);
		}
		transform.position = homePos;
		isHomeWas = true;
	}

	public static void CreateFinish()
	{
		foreach (ClassBasePartStory part in ArrParts.ToArray())
		{
			part.createFinish();
		}
	}

	public override void destroy()
	{
		ArrParts.Remove(this);
		base.destroy();
	}
}
