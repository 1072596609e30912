/*
 * Adds only an empty OnTriggerStay2D, so it reacts to no trigger contact beyond what
 * ClassBaseGameObject does.
 */
using UnityEngine;
 
public class ClassJointWithGround : ClassBaseGameObject {
    void OnTriggerStay2D(Collider2D other) {

    }
}
