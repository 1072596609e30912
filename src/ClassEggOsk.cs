/*
 * Egg shard that gets an initial impulse right after base setup.
 */
using UnityEngine;

public class ClassEggOsk:ClassOskolok
{
    void Start () 
    {
        base.Start();
        addImpuls(5f,3f,0.2f);
    }
}
