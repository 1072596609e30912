/*
 * Hidden hint published as FingerStart2. ClassFireBall calls iconSelected once the ball has been
 * pushed for 30 fixed steps. That call shows the hint and subscribes iconStart to the level's
 * mouse-down event, so the next press destroys it. OnDestroy unsubscribes and clears the static
 * reference.
 */
using UnityEngine;

public class ClassFingerStart2 : MonoBehaviour {
    public static ClassFingerStart2 FingerStart2 = null;

    void Start() {
        gameObject.SetActive(false);
        FingerStart2 = this;
    }

    public void iconSelected() {
        print("ClassFingerStart2 iconSelected");
        gameObject.SetActive(true);

        // The subscription is made only here, so before iconSelected a mouse press leaves this
        // hint untouched.
        NotificationCenter.getI.addCallback(ClassLevelController.EVENT_MOUSE_DOWN, iconStart); 
    }
    public void iconStart(object e) {
        print("ClassFingerStart2 iconStart");
        Destroy(this.gameObject);

    }
    public void iconUnselected() {
        gameObject.SetActive(false);
    }
    void Update () {
		
	}
    void OnDestroy() {
        NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_DOWN, iconStart);
        FingerStart2 = null;
    }
}
