using UnityEngine;

/// <summary>
/// A button of the complete-level slider: it waits still until the slider plays its animation.
/// </summary>
public class ClassButInSliderComplete : ClassBaseAnimation
{
}
