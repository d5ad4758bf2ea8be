// Stand-ins for the MoPub ads plug-in and the analytics helper, not the real services: no ad is
// shown and nothing is sent; each call is written to the log.
using UnityEngine;

public enum MoPubAdPosition { TopLeft }

public static class MoPubAds
{
    public static string _bannerAdUnitId = "banner";
    public static string _interstitialOnStartId = "interstitial-on-start";
    public static string _interstitialOnExit = "interstitial-on-exit";
    public static string _interstitialOnPause = "interstitial-on-pause";
    public static string _interstitialOnGpEndId = "interstitial-on-gameplay-end";
    public static string _interstitialOnSelectionId = "interstitial-on-selection";

    public static void loadAd(string adUnitId) { Debug.Log("MoPubAds.loadAd " + adUnitId); }
    public static void showAd(string adUnitId) { Debug.Log("MoPubAds.showAd " + adUnitId); }
    public static void initBanner(string adUnitId, MoPubAdPosition position) { Debug.Log("MoPubAds.initBanner " + adUnitId + " " + position); }
    public static void showBanner() { Debug.Log("MoPubAds.showBanner"); }
    public static void hideBanner() { Debug.Log("MoPubAds.hideBanner"); }
}

public static class AGameUtils
{
    public static void initAnalytics() { Debug.Log("AGameUtils.initAnalytics"); }
    public static void LogAnalyticEvent(string eventName) { Debug.Log("AGameUtils.LogAnalyticEvent " + eventName); }
}
