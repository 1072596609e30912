/*
 * A knife object whose Start only runs the base class Start.
 */
using UnityEngine;

public class ClassNozhRazlom : ClassBaseGameObject
{


	public ClassNozhRazlom ()
	{
	}
	
	void Start()
	{base.Start();	
	}
}
