using UnityEngine;

/// <summary>
/// A mark of the fireball's trail.
/// </summary>
public class ClassTraceFireBall : MonoBehaviour
{
	public static void DestroyAll()
	{
	}
}
