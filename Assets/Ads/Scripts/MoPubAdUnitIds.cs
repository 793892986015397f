/*
 * Holds static ad unit IDs and a banner-created flag, readable without any instance.
 */
using UnityEngine;

public class MoPubAdUnitIds : MonoBehaviour {

	public static bool isBannerAdCreated = false;
	public static string _bannerAdUnit = "YOUR_BANNER_AD_UNIT_ID";
	public static string _interstitialAdUnit = "YOUR_INTERSTITIAL_AD_UNIT_ID";
}
