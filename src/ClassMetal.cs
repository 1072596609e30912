using UnityEngine;

/// <summary>
/// Metal with destruction from collisions, blows and fire all switched off.
/// </summary>
public class ClassMetal : ClassDestroyObjects {

    void Start () 
    {
        base.Start();
        isAllowDestroyFromCollision=false;
        isAllowDestroyFromBlow=false;
        isAllowDestroyFromFire=false;
    }
}
