/*
 * Makes the Canvas render through the main camera by setting worldCamera in Awake.
 */
using UnityEngine;

public class ClassCanvasSliders : MonoBehaviour
{
	private void Start()
	{
	}

	private void Awake()
	{
		base.GetComponent<Canvas>().worldCamera = Camera.main;
	}
}
