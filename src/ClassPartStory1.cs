/*
 * Story part that keeps all ClassBasePartStory behaviour; Start only defers to the base.
 */
using UnityEngine;

public class ClassPartStory1 : ClassBasePartStory
{
    public override void Start()
    {
        base.Start();
    }
}
