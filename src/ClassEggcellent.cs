/*
 * Declares no members, so all its behaviour is inherited unchanged from ClassBaseAnimation.
 */
using UnityEngine;
 
public class ClassEggcellent : ClassBaseAnimation {
}
