/*
 * A menu button handler that fades to the Menu scene over 0.3 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ClassWardRobeCanvasMenu : MonoBehaviour {

	void Start () {
		
	}

    public void onClickMenu()
    {
        AutoFade.LoadLevel("Menu", 0.3f, 0.3f, Color.black, true, true);
    }

}
