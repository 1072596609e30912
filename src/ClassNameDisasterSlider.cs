/*
 * Shows a disaster name in two overlaid Text labels, textDisaster and textFon, and shifts both
 * right when the centred text's left edge falls left of ClassIconController.RightXIcons. Instance
 * instantiates the "nameDisaterInGame" resource on first access, finds Canvas/panel and runs Awake
 * there. That records both labels' start positions. show returns the labels to those positions
 * before any shift, and hide blanks and disables both labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassNameDisasterSlider : MonoBehaviour {

    private static ClassNameDisasterSlider m_instance;
    public Text textDisaster;
    public Text textFon;

    public static ClassNameDisasterSlider Instance
    {
        get
        {
            if (m_instance == null)
            {
                GameObject obj = (GameObject)Instantiate(Resources.Load("nameDisaterInGame"));
                Transform transPanel = obj.transform.Find("Canvas").transform.Find("panel");
                m_instance = transPanel.GetComponent<ClassNameDisasterSlider>();
                // Awake also stores m_instance and captures startPosText1 and startPosText2, which
                // show needs before it can compute any shift.
                m_instance.Awake();
            }
            return m_instance;
        }
    }

    private Vector3 startPosText1;
    private Vector3 startPosText2;

    //Awake
    void Awake()
    {
        m_instance = this;

        textDisaster.enabled = false;
        textFon.enabled = false;

        textDisaster.text = string.Empty;
        textFon.text = string.Empty;

        startPosText1 = textDisaster.GetComponent<Transform>().position;
        startPosText2 = textFon.GetComponent<Transform>().position;
    }

    //show
    public void show(string nameDisaster)
    {
        // Resetting to the saved positions first keeps shifts from adding up across repeated show
        // calls.
        textDisaster.GetComponent<Transform>().position = startPosText1;
        textFon.GetComponent<Transform>().position = startPosText2;

        textDisaster.enabled = true;
        textFon.enabled = true;

        textDisaster.text = nameDisaster;
        textFon.text = nameDisaster;

        // This is the left edge of the centred text in world units at 100 pixels per unit: a
        // 300-pixel-wide name gives -1.5.
        float leftEdgeX = (-1f * textDisaster.preferredWidth / 2f) / 100f;
        float rightXIcons = ClassIconController.RightXIcons;

        // Example: with RightXIcons at -1.0 and leftEdgeX at -1.5, shift is 0.5, so both labels
        // move 0.5 right of their start x.
        if (leftEdgeX < rightXIcons)
        {
            float shift = rightXIcons - leftEdgeX;
            Vector3 posText1 = startPosText1;
            posText1.x += shift;
            textDisaster.GetComponent<Transform>().position = posText1;

            Vector3 posText2 = startPosText2;
            posText2.x += shift;
            textFon.GetComponent<Transform>().position = posText2;
        }
    }

    public void hide()
    {
        textDisaster.enabled = false;
        textFon.enabled = false;

        textDisaster.text = string.Empty;
        textFon.text = string.Empty;
    }
}
