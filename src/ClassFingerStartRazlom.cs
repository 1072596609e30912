/*
 * Hidden hint published as FingerStartRazlom. It shows on iconSelected and hides on
 * iconUnselected. Either iconStart or nozhStart destroys it, and OnDestroy clears the static
 * reference.
 */
using UnityEngine;

public class ClassFingerStartRazlom : MonoBehaviour {
    public static ClassFingerStartRazlom FingerStartRazlom = null;
    void Start () {
        gameObject.SetActive(false);
        FingerStartRazlom = this;
    }

    public void iconSelected() {
        gameObject.SetActive(true);
    }
    public void iconUnselected() {
        gameObject.SetActive(false);
    }
    public void iconStart() {

        Destroy(gameObject);

    }
    public void nozhStart() {
        DestroyObject(gameObject);

    }
    private void OnDestroy() {
        FingerStartRazlom = null;
    }
}
