/*
 * Hides this marker at start when the saved WARDROBE_SELECTED_WAS preference is 1, and leaves it
 * visible otherwise.
 */
using UnityEngine;
 
public class ClassExclamationBtnWardrobe : MonoBehaviour {
	void Start () {
        if (PlayerPrefs.GetInt(ClassShopScroll.WARDROBE_SELECTED_WAS) == 1) {
            gameObject.SetActive(false);
        }
	}

    void Update () {

    }
}
