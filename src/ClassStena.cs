using UnityEngine;

/// <summary>
/// Wall that blows can break but fire and collisions cannot.
/// </summary>
public class ClassStena : ClassDestroyObjects
{
	void Start () 
    {
        base.Start();
        isAllowDestroyFromFire=false;
        isAllowDestroyFromCollision=false;
        isRealDynamicBody=false;
	}
}
