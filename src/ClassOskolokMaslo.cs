/*
 * A shard type that adds nothing to ClassOskolok's start-up behavior.
 */
using UnityEngine;

public class ClassOskolokMaslo : ClassOskolok 
{
			public override void Start ()
			{
				base.Start();
			}
}
