/*
 * Story part whose off-screen point lies above the screen: worldScreenSize.y plus 1.2 times its
 * own height, at 100 pixels per unit.
 */
using UnityEngine;

public class ClassPartStory2 : ClassBasePartStory
{
    public override Vector3 getPointOutOfScreen()
    {
        float heightSprite = GetComponent<RectTransform>().rect.size.y / 100f;
        float yy = worldScreenSize.y + (heightSprite * 1.2f);
        return new Vector3(transform.position.x, yy, transform.position.z);
    }
}
