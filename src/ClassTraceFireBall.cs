using UnityEngine;
using System.Collections;

/// <summary>
/// A mark of the fireball's trail: it fades each step and removes itself.
/// </summary>
public class ClassTraceFireBall : MonoBehaviour
{
	private static ArrayList ArrTrace = new ArrayList();

	public float fadeOut = 0.05f;

	private SpriteRenderer render;

	void Awake()
	{
		render = GetComponent<SpriteRenderer>();
		ArrTrace.Add(this);
	}

	void FixedUpdate()
	{
		Color c = render.material.color;
		c.a -= fadeOut;
		render.material.color = c;
		if (c.a <= 0f)
		{
			Destroy(gameObject);
		}
	}

	public static void DestroyAll()
	{
		foreach (ClassTraceFireBall trace in ArrTrace)
		{
			Destroy(trace.gameObject);
		}
		ArrTrace.Clear();
	}

	void OnDestroy()
	{
		ArrTrace.Remove(this);
	}
}
