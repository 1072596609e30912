using UnityEngine;

/// <summary>
/// The fireball's blast.
/// </summary>
public class ClassBoom : MonoBehaviour
{
	public void createParts(int count, float kRadius)
	{
	}

	public void startBoom(GameObject parent, float kForce, Vector3 pos)
	{
	}
}
