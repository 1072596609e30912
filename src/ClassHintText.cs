/*
 * Hint label that waits 15 fixed steps, snaps onto the first disaster icon and then listens for
 * DISASTER_SELECTED. Two fixed steps after any selection it unsubscribes and destroys itself.
 * OnDestroy also unsubscribes, which covers destruction before any selection.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
 
public class ClassHintText : MonoBehaviour {
    void Start() {
        StartCoroutine(waitABit());

    }

    IEnumerator waitABit() {
        for (int t = 0; t < 15; t++) {
            yield return new WaitForFixedUpdate();
        }

        Vector3 posIcon = ClassIconController.IconController.getIcon(0).transform.position;
        transform.position = posIcon;

        // Subscription happens only after the wait, so a selection during the first 15 steps is
        // not seen.
        NotificationCenter.getI.addCallback(ClassBaseIconDisaster.DISASTER_SELECTED, iconSelected);
    }

    private void iconSelected(object sender) {
        StartCoroutine(waitABitAndDestroy());
    }
    IEnumerator waitABitAndDestroy() {
        for (int t = 0; t < 2; t++) {
            yield return new WaitForFixedUpdate();
        }
        NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.DISASTER_SELECTED, iconSelected);

        Destroy(gameObject);
    }

    private void OnDestroy() {
        NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.DISASTER_SELECTED, iconSelected);
    }
}
