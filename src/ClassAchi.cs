using UnityEngine;

/// <summary>
/// One local achievement.
/// </summary>
public class ClassAchi
{
}
