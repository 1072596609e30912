/*
 * Tutorial finger that publishes itself in the static FingerSelect and, after a short wait, moves
 * next to the first disaster icon. It hides while an icon is selected, shows again when the icon
 * is unselected, and is destroyed on iconStart. OnDestroy clears the static reference.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClassFingerSelect : MonoBehaviour {
    public static ClassFingerSelect FingerSelect = null;
    

    void Start () {
        StartCoroutine(waitABit());
        FingerSelect = this;
    }

    IEnumerator waitABit() {
        // t runs from 1 to 19, so 19 fixed steps pass before icon 0 is read from the icon
        // controller.
        for (int t = 1; t < 20; t++) {
            yield return new WaitForFixedUpdate();
        }

        // The finger sits 2.2 units to the right of the icon and 1.3 units below it, at the icon's
        // depth.
        Vector3 posIcon = ClassIconController.IconController.getIcon(0).transform.position;
        transform.position = new Vector3(
            posIcon.x + 2.2f,
            posIcon.y - 1.3f,
            posIcon.z
        );
    }

    public void iconSelected() {
        gameObject.SetActive(false);
    }
    public void iconUnselected() {
        gameObject.SetActive(true);
    }
    public void iconStart() {

        Destroy(gameObject);

    }

    void Update () {
		
	}
    private void OnDestroy() {
        FingerSelect = null;
    }
}
