/*
 * Story part that tweens with ease-out-quad and puts its off-screen point to the right. The
 * point's x is worldScreenSize.x plus 1.2 times its width in units, so a 200-pixel sprite with
 * worldScreenSize.x at 5 gives 7.4.
 */
using UnityEngine;

public class ClassPartStory3 : ClassBasePartStory
{
    public override void Start()
    {
        base.Start();
        easeType = iTween.EaseType.easeOutQuad;
    }

    public override Vector3 getPointOutOfScreen()
    {
        float widthSprite = GetComponent<RectTransform>().rect.size.x / 100f;
        float xx = worldScreenSize.x + (widthSprite * 1.2f);
        return new Vector3(xx, transform.position.y, transform.position.z);
    }
}
