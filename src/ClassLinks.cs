/*
 * CkickPW opens a store page through Application.OpenURL. It uses the Google Play link on Android
 * and the App Store link on every other platform.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class ClassLinks : MonoBehaviour {

    public static void CkickPW() {
            string link = "https://itunes.apple.com/app/idYOUR_APP_ID";
            if (Application.platform == RuntimePlatform.Android) {
                link = "https://play.google.com/store/apps/details?id=YOUR_PACKAGE_ID";
            }

            Application.OpenURL(link);
    }

}
