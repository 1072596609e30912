using UnityEngine;
using System.Collections;

/// <summary>
/// Base of the game's scripts. Start finds the renderer and the world point of the screen's top-right
/// corner; an object whose isLive is cleared is handed to removeIfIsLiveFalse on its next Update;
/// destroy() runs once, from OnDestroy.
/// </summary>
public class ClassBaseGameObject : MonoBehaviour
{
	/// <summary>
	/// Every started script object, so that SetPauseResumeGameToAll reaches them all.
	/// </summary>
	private static ArrayList ArrAllObjClass = new ArrayList();

	[HideInInspector]
	public bool isPause;

	protected Renderer render;
	protected Vector2 worldScreenSize;
	protected bool isLive = true;
	protected bool isDestroyWas;
	protected bool isInWaterNow;
	private bool isRemoveWas;

	public virtual void Start()
	{
		render = GetComponent<Renderer>();
		worldScreenSize = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0f));
		ArrAllObjClass.Add(this);
	}

	public virtual void Update()
	{
		if (!isLive && !isRemoveWas)
		{
			isRemoveWas = true;
			removeIfIsLiveFalse();
		}
	}

	public virtual void removeIfIsLiveFalse()
	{
		Destroy(gameObject);
	}

	/// <summary>
	/// Pauses or resumes every live script object and the physics with them.
	/// </summary>
	public static void SetPauseResumeGameToAll(bool isPause)
	{
		foreach (ClassBaseGameObject obj in ArrAllObjClass.ToArray())
		{
			if (obj == null)
			{
				ArrAllObjClass.Remove(obj);
				continue;
			}
			obj.isPause = isPause;
		}
		Time.timeScale = isPause ? 0f : 1f;
	}

	/// <summary>
	/// Beyond the level controller's outScreenX or outScreenY the object is out of the game.
	/// </summary>
	protected void testOutScreen()
	{
		ClassLevelController controller = ClassLevelController.LevelController;
		if (controller == null)
		{
			return;
		}
		Vector3 pos = transform.position;
		if (Mathf.Abs(pos.x) > controller.outScreenX || Mathf.Abs(pos.y) > controller.outScreenY)
		{
			removeFirstIfOutOfScreen();
		}
	}

	public virtual void removeFirstIfOutOfScreen()
	{
		isLive = false;
	}

	protected void startAlphaTo0(bool isDestroy, float step)
	{
		StartCoroutine(changeAlpha(render.material.color.a, 0f, -step, isDestroy));
	}

	protected void startAlphaFrom0To(float alpha, float step)
	{
		StartCoroutine(changeAlpha(0f, alpha, step, false));
	}

	/// <summary>
	/// The renderer's alpha moves by step each frame until it reaches the target; paused objects wait.
	/// </summary>
	private IEnumerator changeAlpha(float from, float to, float step, bool isDestroy)
	{
		float a = from;
		while (true)
		{
			Color c = render.material.color;
			c.a = a;
			render.material.color = c;
			if (a == to)
			{
				break;
			}
			yield return null;
			if (!isPause)
			{
				a = step > 0 ? Mathf.Min(a + step, to) : Mathf.Max(a + step, to);
			}
		}
		if (isDestroy)
		{
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Darkens the colour step by step down to the given level, then calls endActionBlack.
	/// </summary>
	protected void startToBlack(float level, float step)
	{
		StartCoroutine(changeToBlack(level, step));
	}

	private IEnumerator changeToBlack(float level, float step)
	{
		Color c = render.material.color;
		while (c.r > level || c.g > level || c.b > level)
		{
			if (!isPause)
			{
				c.r = Mathf.Max(level, c.r - step);
				c.g = Mathf.Max(level, c.g - step);
				c.b = Mathf.Max(level, c.b - step);
				render.material.color = c;
			}
			yield return null;
			c = render.material.color;
		}
		endActionBlack();
	}

	public virtual void endActionBlack()
	{
	}

	public virtual void inWaterEnter()
	{
		isInWaterNow = true;
	}

	public virtual void inWaterExit()
	{
		isInWaterNow = false;
	}

	private void OnDestroy()
	{
		if (!isDestroyWas)
		{
			destroy();
		}
	}

	public virtual void destroy()
	{
		isDestroyWas = true;
		ArrAllObjClass.Remove(this);
	}
}
