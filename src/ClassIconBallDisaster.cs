using UnityEngine;

/// <summary>
/// The fireball icon.
/// </summary>
public class ClassIconBallDisaster : ClassBaseIconDisaster
{
}
