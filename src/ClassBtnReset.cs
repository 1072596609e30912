/*
 * Wires the attached UI Button's click to the level controller's RESET and removes the click
 * listeners when destroyed.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class ClassBtnReset : MonoBehaviour
{
	private Button reset;

	private void Start()
	{
		this.reset = base.GetComponent<Button>();
		this.reset.onClick.AddListener(delegate()
		{
			this.OnMouseDown();
		});
	}

	private void OnMouseDown()
	{
		ClassLevelController.LevelController.RESET();
		MonoBehaviour.print("ClassBtnReset OnMouseDown");
	}

	private void OnDestroy()
	{
		MonoBehaviour.print("ClassBtnReset OnDestroy");
		// This clears every listener on the Button, not only the one added in Start.
		this.reset.onClick.RemoveAllListeners();
	}
}
