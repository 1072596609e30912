/*
 * A wardrobe panel that publishes itself through the static SliderWardrobe from Start to
 * OnDestroy; its icon tap handler only checks ClassShopScroll.IsWasMove.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ClassSliderWardrobe : MonoBehaviour
{

    public static ClassSliderWardrobe SliderWardrobe = null;

    void Start()
    {
        SliderWardrobe = this;
    }

    public void clickIconWardrobe(ClassIconSliderWardrobe iconWardrobe)
    {

        if (!ClassShopScroll.IsWasMove)
        {
        }
    }

    void Update()
    {
        
    }


    void OnDestroy()
    {
        SliderWardrobe = null;
    }

}
