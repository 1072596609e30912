/*
 * Sends click events to Unity Analytics. Each public method pairs one event constant, CLICK_PW,
 * CLICK_SNAILBOB2 or CLICK_PANCHO, with one screen constant, MAIN_MENU, INTER_LEVEL or LEVEL.
 * SendStatistic posts a custom event named after the click whose single parameter maps the screen
 * name to the platform name.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;

using System.Collections.Generic;

public class ClassStatistic : MonoBehaviour
{
    private static string CLICK_SNAILBOB2 = "CLICK_SNAILBOB2";

    private static string CLICK_PANCHO = "CLICK_PANCHO";
    private static string CLICK_PW = "CLICK_PW";
    private static string MAIN_MENU = "MAIN_MENU";
    private static string INTER_LEVEL = "INTER_LEVEL";
    private static string LEVEL = "LEVEL";


    private static string ANDROID = "ANDROID";
    private static string IOS = "IOS";

    public static void clickPWFromMainMenu()
    {
        SendStatistic(CLICK_PW, MAIN_MENU);
    }

    public static void clickPWFromInterLevel()
    {
        SendStatistic(CLICK_PW, INTER_LEVEL);
    }

    public static void clickPWFromLevel()
    {
        SendStatistic(CLICK_PW, LEVEL);
    }

    public static void clickSnailBobFromMainMenu()
    {
        SendStatistic(CLICK_SNAILBOB2, MAIN_MENU);
    }

    public static void clickSnailBobFromInterLevel()
    {
        SendStatistic(CLICK_SNAILBOB2, INTER_LEVEL);
    }

    public static void clickPanchoFromMainMenu()
    {
		SendStatistic(CLICK_PANCHO, MAIN_MENU);
    }

    public static void clickPanchoFromInterLevel()
    {
		SendStatistic(CLICK_PANCHO, INTER_LEVEL);
	}
 

    private static void SendStatistic(string nameEvent, string nameScreen)
    {
        // Every platform other than iPhone, the editor included, is reported as ANDROID.
        string platform = ANDROID;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            platform = IOS;
        }
        // Example: clickPWFromLevel on iPhone sends event CLICK_PW with the single entry LEVEL
        // mapped to IOS.
        Analytics.CustomEvent(nameEvent, new Dictionary<string, object>
        {
            { nameScreen, platform },
        });
    }
}
