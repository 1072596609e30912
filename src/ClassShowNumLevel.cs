/*
 * Writes the current level as "L-" plus the number into both the main and black labels once at
 * Start, for example "L-12" for level 12.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassShowNumLevel : MonoBehaviour
{
    public Text textLevel;
    public Text textLevelBlack;

    void Start()
    {
        string numLevel = ClassLevelController.NumLevel.ToString();
        textLevel.text = "L-" + numLevel;
        textLevelBlack.text = "L-" + numLevel;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
