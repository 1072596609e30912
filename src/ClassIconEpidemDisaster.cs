using UnityEngine;

/// <summary>
/// The epidemic icon. While it is chosen (IsActivateEpidem) each egg shows how far its epidemic
/// reaches; a press on an egg infects it, and the disaster ends when no infected egg is left.
/// </summary>
public class ClassIconEpidemDisaster : ClassBaseIconDisaster
{
	public static bool IsActivateEpidem = false;

	public override void Start()
	{
		base.Start();
		NotificationCenter.getI.addCallback(DISASTER_SELECTED, iconSelected);
		NotificationCenter.getI.addCallback(Egg.EGG_MOUSE_DOWN, eggPressed);
	}

	void iconSelected(object sender)
	{
		if ((GameObject)sender == gameObject)
		{
			IsActivateEpidem = true;
		}
	}

	public override void Update()
	{
		base.Update();
		// A release away from an egg removes its marker; it is shown again once the pointer is up.
		if (IsActivateEpidem && !Input.GetMouseButton(0))
		{
			foreach (Egg egg in Egg.ArrEggsObjClass)
			{
				egg.prepareEpidemDisaster();
			}
		}
		if (isWorking && !isInfectedEgg())
		{
			EggEpidem.RemoveAreaEpidemAll();
			endDisaster();
		}
	}

	bool isInfectedEgg()
	{
		foreach (Egg egg in Egg.ArrEggsObjClass)
		{
			if (egg.isInEpidemArea && !egg.isDied)
			{
				return true;
			}
		}
		return false;
	}

	public override void unselect()
	{
		IsActivateEpidem = false;
		EggEpidem.RemoveAreaDistAll();
		base.unselect();
	}

	/// <summary>
	/// Only a press on an egg launches the epidemic.
	/// </summary>
	public override void pressField(Vector3 pos)
	{
	}

	void eggPressed(object sender)
	{
		if (!IsActivateEpidem)
		{
			return;
		}
		IsActivateEpidem = false;
		GameObject egg = (GameObject)sender;
		startDisaster(egg.transform.position);
		ClassAchievements.MakeAchiByName(ClassAchievements.LAUNCH_EPIDEMIC);
		egg.GetComponent<Egg>().createAreaEpidemFromMouse();
	}

	protected override void OnDestroy()
	{
		NotificationCenter.getI.removeCallback(DISASTER_SELECTED, iconSelected);
		NotificationCenter.getI.removeCallback(Egg.EGG_MOUSE_DOWN, eggPressed);
		base.OnDestroy();
	}
}
