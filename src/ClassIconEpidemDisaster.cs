using UnityEngine;

/// <summary>
/// The epidemic icon.
/// </summary>
public class ClassIconEpidemDisaster : ClassBaseIconDisaster
{
	public static bool IsActivateEpidem = false;
}
