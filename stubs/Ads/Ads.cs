/*
 * Stand-ins for the ad plug-ins (an ad service): AdMob's interstitial bridge and MoPub. Nothing is
 * shown: each call is logged and counted. Not the plug-ins' code.
 */
using System.Collections.Generic;
using UnityEngine;

public static class AdmobVNTIS_Interstitial
{
	public static int Shown;
	public static void _showInterstitial() { Shown++; Debug.Log("AdMob: interstitial"); }
}

public static class MoPub
{
	public static readonly List<string> Calls = new List<string>();
	public static void requestInterstitialAd(string adUnitId, string keywords = "") { Record("requestInterstitialAd " + adUnitId); }
	public static void showInterstitialAd(string adUnitId) { Record("showInterstitialAd " + adUnitId); }
	public static void showBanner(string adUnitId, bool shouldShow) { Record("showBanner " + adUnitId + " " + shouldShow); }
	static void Record(string call) { Calls.Add(call); Debug.Log("MoPub: " + call); }
}
