using UnityEngine;

/// <summary>
/// The rift icon.
/// </summary>
public class ClassLandDisaster : ClassBaseIconDisaster
{
	public static GameObject cloneNozh;

	public static float nozhHalfWidth;
}
