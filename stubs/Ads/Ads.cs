/*
 * Stand-ins for the ad plug-ins (an ad service): AdMob's interstitial bridge and MoPub. Nothing is
 * shown: each call is logged. Not the plug-ins' code.
 */
using UnityEngine;

public static class AdmobVNTIS_Interstitial
{
	public static void _showInterstitial() { Debug.Log("AdMob: interstitial"); }
}

public static class MoPub
{
	public static void requestInterstitialAd(string adUnitId, string keywords = "") { Debug.Log("MoPub: requestInterstitialAd " + adUnitId); }
	public static void showInterstitialAd(string adUnitId) { Debug.Log("MoPub: showInterstitialAd " + adUnitId); }
	public static void showBanner(string adUnitId, bool shouldShow) { Debug.Log("MoPub: showBanner " + adUnitId + " " + shouldShow); }
}
