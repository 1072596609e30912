/*
 * Hint that hides itself in Start and publishes itself in FingerStart. It shows on iconSelected,
 * hides on iconUnselected and is destroyed on iconStart, and OnDestroy clears the static
 * reference.
 */
using UnityEngine;

public class ClassFingerStart : MonoBehaviour {
    public static ClassFingerStart FingerStart = null;

    void Start() {
        gameObject.SetActive(false);
        FingerStart = this;
    }

    public void iconSelected() {
        gameObject.SetActive(true);

    }
    public void iconStart() {

        Destroy(this.gameObject);

    }
    public void iconUnselected() {
        gameObject.SetActive(false);
    }
    void Update () {
		
	}
    private void OnDestroy() {
        FingerStart = null;
    }
}
