/*
 * Destroys every object whose 2D collider enters this trigger, without filtering.
 */
using UnityEngine;

public class DestroyOnTrigger : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D other)
    {
        Destroy(other.gameObject);
    }
}
