/*
 * A shard that pushes itself on start with an impulse between 3.5 and 6 and a spin of 0.2.
 */
using UnityEngine;

public class ClassOskolokStekl : ClassOskolok 
{
			public override void Start ()
			{
				base.Start();
				addImpuls(6f, 3.5f, .2f);
			}
}
