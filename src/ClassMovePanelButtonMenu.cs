/*
 * Story-part panel that uses exponential ease-out and leaves straight downward. Its off-screen
 * target y is minus worldScreenSize.y less twice the rect height divided by 100. For example,
 * height 200 and worldScreenSize.y 5 give y = -9.
 */
using UnityEngine;
 
public class ClassMovePanelButtonMenu : ClassBasePartStory {
    public override void Start() {
        base.Start();

        easeType = iTween.EaseType.easeOutExpo;
    }

    public override Vector3 getPointOutOfScreen() {
        float height = GetComponent<RectTransform>().rect.size.y / 100;
        float y = -worldScreenSize.y - height* 2;
        return new Vector3(transform.position.x, y, transform.position.z);
    }
}
