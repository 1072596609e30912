/*
 * Keeps gameObjEgg kinematic while this trigger overlaps a ClassGround. FixedUpdate clears
 * isGroundHere every step and OnTriggerStay2D sets it again. Once ground has gone unreported for
 * four steps, the egg is made dynamic and this holder is destroyed. A missing egg destroys the
 * holder at once.
 */
using UnityEngine;
using DG.Tweening;
 
public class ClassHomutEggToGround : MonoBehaviour {
    public GameObject gameObjEgg;

    private int timeLive;
    /// <summary>
    /// Starts true so the first step never counts as ground-free.
    /// </summary>
    private bool isGroundHere = true;

    void Start() {
        if (gameObjEgg != null) {
            gameObjEgg.GetComponent<Rigidbody2D>().isKinematic = true;
        }
        else {
            Destroy(gameObject);
        }
    }

    void FixedUpdate() {
        if (gameObjEgg == null) {
            Destroy(gameObject);
            return;
        }
        if (!isGroundHere) {
            // timeLive is never reset, so the four ground-free steps need not be consecutive.
            if (++timeLive > 3) {
                gameObjEgg.GetComponent<Rigidbody2D>().isKinematic = false;
                Destroy(gameObject);
            }
        }
        isGroundHere = false;
    }

    void OnTriggerStay2D(Collider2D other) {
        ClassGround ground = other.gameObject.GetComponent<ClassGround>();
        if (ground != null) {
            isGroundHere = true;
        }
    }
}
