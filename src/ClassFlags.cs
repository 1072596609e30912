/*
 * Static switches for ad and button visibility, kids mode, debug and level unlocking, along with
 * version and build strings and a level count of 132. FirmPromoBatch starts out as the MyAppFree
 * constant.
 */
using UnityEngine;
 
public class ClassFlags : MonoBehaviour {
    public static string AppGratis = "AppGratis";
    public static string MyAppFree = "MyAppFree";
    public static bool IsKids = false;
    public static bool IsShowAdsInInterLevels = true;
    public static bool IsShowAdsInMainMenu = true;
    public static bool IsShowButtonsSeeAds = true;
    public static bool IsShowButtonSkip = true;


    public static string version = "1.0.132";
    public static string build = "65";


    public static bool IsShowDebug = false;
    public static bool IsOpenAllLevels;
    public static bool IsShowMainMenuAdsInLevel;
    public static bool IsLoadBatch = false;
    public static bool IsBatchDEV = false;
    public static string FirmPromoBatch = MyAppFree;

    public static int CountLevels = 132;

}
