using UnityEngine;

/// <summary>
/// Stone with collision, blow and fire destruction all disabled.
/// </summary>
public class ClassStone:ClassDestroyObjects
{
    public override void Start()
    {
        base.Start();
        isAllowDestroyFromCollision=false;
        isAllowDestroyFromBlow=false;
        isAllowDestroyFromFire=false;
    }
}
