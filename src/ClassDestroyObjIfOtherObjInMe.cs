/*
 * When exactly the GameObject in objectInArea enters this trigger, objectDestroy spawns its
 * fragments through ClassDestroyObjects, if it has that component, and this object's own isLive is
 * cleared. objectDestroy's Collider2D is then removed whether or not it had that component.
 */
using UnityEngine;
using DG.Tweening;
 
public class ClassDestroyObjIfOtherObjInMe : ClassBaseGameObject {
    public GameObject objectInArea;
    public GameObject objectDestroy;

    void OnTriggerEnter2D(Collider2D other)  {
        if (other.gameObject==objectInArea) {
            if (objectDestroy!=null) {
                if (objectDestroy.GetComponent<ClassDestroyObjects>() != null) {
                    objectDestroy.GetComponent<ClassDestroyObjects>().createOskoloks();
                    isLive = false;
                }

                // This step runs even when the target has no ClassDestroyObjects, so the target
                // can stop colliding without breaking apart.
                Collider2D collider = objectDestroy.GetComponent<Collider2D>();
                if (collider != null) {
                    Destroy(collider);
                }
                
            }
            
        }
    }
}
