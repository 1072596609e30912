/*
 * Spark object whose stopAnimate destroys its whole GameObject.
 */
using UnityEngine;
 
public class ClassIskra : MonoBehaviour {

    public void stopAnimate() {
        DestroyObject(gameObject);
    }
}
