using UnityEngine;

/// <summary>
/// Marks terrain that the fireball only sparks on instead of exploding.
/// </summary>
public class TestMesh : MonoBehaviour
{
}
