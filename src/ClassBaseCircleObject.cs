/*
 * Subclass of ClassDestroyObjects whose Start only forwards to the base Start.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class ClassBaseCircleObject : ClassDestroyObjects
{
	public override void Start()
	{
		base.Start();
	}
}
