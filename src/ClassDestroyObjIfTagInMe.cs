/*
 * Works like the object-matched trigger, but any entering collider whose tag equals tagInArea
 * fires it. The target spawns fragments if it has ClassDestroyObjects, which also clears this
 * object's isLive. The target's Collider2D is then removed.
 */
using UnityEngine;
using DG.Tweening;
 
public class ClassDestroyObjIfTagInMe : ClassBaseGameObject {
    public GameObject objectDestroy;
    public string tagInArea = string.Empty;

    void OnTriggerEnter2D(Collider2D other) {

        if (other.gameObject.tag == tagInArea) {
            if (objectDestroy != null) {
                if (objectDestroy.GetComponent<ClassDestroyObjects>() != null) {
                    objectDestroy.GetComponent<ClassDestroyObjects>().createOskoloks();
                    isLive = false;
                }

                Collider2D collider = objectDestroy.GetComponent<Collider2D>();
                if (collider != null) {
                    Destroy(collider);
                }

            }

        }
    }
}
