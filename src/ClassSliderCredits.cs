/*
 * A menu slider that only defers to ClassBaseMenuSlider and adds no behavior.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassSliderCredits : ClassBaseMenuSlider {

    public override void Start()
    {
        base.Start();
    }

    public override void Update()
    {
        base.Update();
    }

}
