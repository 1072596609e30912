using UnityEngine;
using UnityEngine.SceneManagement;
 
/// <summary>
/// Fade overlay that lives across scenes. In "Preloader" it shows the picRenvivan splash instead of
/// the clock and then removes that splash.
/// </summary>
public class ClassFade : MonoBehaviour {
    public GameObject picClock;
    public GameObject picRenvivan;
    public GameObject picBlack;

	void Start () {
	}

    void Awake() {
        // Kept across scene loads, so every later scene-name check uses whichever scene is active
        // at that moment.
        DontDestroyOnLoad(this);

        picBlack.gameObject.SetActive(false);
        picClock.gameObject.SetActive(false);
        if (SceneManager.GetActiveScene().name != "Preloader") {
            picRenvivan.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Only the black panel's alpha changes: 0 is see-through, 1 is fully black.
    /// </summary>
    public void setAlpha(float aAlpha) {
        picBlack.GetComponent<CanvasRenderer>().SetAlpha(aAlpha);

    }

    public void startAction() {//Перед началом действия. Используется очень редко. В основном для начала каждого нового левела
        if (SceneManager.GetActiveScene().name != "Preloader") {
            // The panel is switched on but transparent at alpha 0, ready to be faded in. In
            // "Preloader" this does nothing.
            picBlack.gameObject.SetActive(true);
            picBlack.GetComponent<CanvasRenderer>().SetAlpha(0);
        }
    }
    public void startPicBlackActive() {//Перед началом действия. Используется очень редко. В основном для начала каждого нового левела
        picBlack.gameObject.SetActive(true);
    }

    public void endAction() {//Закончено действие.
        picBlack.gameObject.SetActive(false);
        picClock.gameObject.SetActive(false);
        // The splash is needed only once, so it is removed when the preloader's action ends.
        if (SceneManager.GetActiveScene().name == "Preloader") {
            DestroyObject(picRenvivan.gameObject);
        }
    }
    public void showClock() {

        // The screen goes fully black first so the clock or splash sits on an opaque backdrop.
        setAlpha(1);

        if (SceneManager.GetActiveScene().name == "Preloader") {
            picRenvivan.gameObject.SetActive(true);
        }
        else {
            picClock.gameObject.SetActive(true);
        }
    }
    public void hideClock() {
        picClock.gameObject.SetActive(false);
        if (SceneManager.GetActiveScene().name == "Preloader") {
            picBlack.gameObject.SetActive(true);
            // The black panel is left on to cover the gap while the next scene loads.
            DestroyObject(picRenvivan);
        }
    }
}
