using UnityEngine;
using UnityEngine.UI;

public class ClassShowNumLevel : MonoBehaviour
{
    public Text textLevel;
    public Text textLevelBlack;

    void Start()
    {
        string nn = ClassLevelController.NumLevel.ToString();
        // Both the main text and the black text show the same "L-" label.
        textLevel.text = "L-" + nn;
        textLevelBlack.text = "L-" + nn;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
