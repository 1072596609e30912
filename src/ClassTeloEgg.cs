/*
 * An egg part that sets nameAnim to "telo" before base.Start, so the base sees the value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ClassTeloEgg : ClassPartEgg {

    public override void Start()
    {
        nameAnim = "telo";
        base.Start();
    }
}
