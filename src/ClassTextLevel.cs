/*
 * Holds references to the level number and disaster timer texts, with no behavior.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ClassTextLevel : MonoBehaviour {

    public Text textNumLevel;
    public Text textTimerDisaster;

    void Start()
    {
    }

    void Update()
    {
    }
}
