/*
 * A static scene object whose removeFirstIfOutOfScreen override is empty, so that call has no
 * effect on rocks.
 */
using UnityEngine;

public class ClassRock : ClassStaticObjects 
{
	public override void Start ()
			{
				base.Start();
			}
	

	public override void removeFirstIfOutOfScreen()
	{
	}
}
