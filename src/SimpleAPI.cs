/*
 * Static wrappers that pass ad caching, showing and availability checks, app quit, the more-games
 * screen and boot count through to CxApi, and read config strings from PlayerPrefs.
 */
using UnityEngine;
using CoreX;

public class SimpleAPI : MonoBehaviour {

    public static void CacheAd() {
        CxApi.Ads.CacheAd();
    }

    public static void ShowAd() {
        CxApi.Ads.ShowAd();
    }

    public static bool IsAdCached() {
        return CxApi.Ads.HasAd();
    }
    public static void EnableSideBanner()
    {
    }
    
    public static void DisableSideBanner()
    {
    }
    
    public static void QuitGame()
	{
        CxApi.QuitApp();
    }
    
    public static void ShowGetMoreGames()
    {
        CxApi.Ads.ShowGetMoreGames();
    }
    
    /// <summary>
    /// Reads the string stored in PlayerPrefs under name, or returns def when no such key exists.
    /// </summary>
    public static string GetConfig(string name, string def)
	{
        return PlayerPrefs.GetString(name, def);
    }

    public static int GetBootCount()
    {
        return CxApi.GetBootCount();
    }
}
