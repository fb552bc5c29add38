// Stand-in for Prime31's AdMob plug-in, an ad service: it shows nothing and logs the banner made
// and removed; an interstitial is ready once requested while the network has one to give (fill),
// and showing it logs it and uses it up.
using UnityEngine;

namespace Prime31
{
	public enum AdMobBanner
	{
		SmartBanner
	}

	public enum AdMobLocation
	{
		BottomCenter
	}

	public static class AdMob
	{
		static bool interstitial;
		public static bool fill = true;

		public static void createBanner (string androidId, string iosId, AdMobBanner type, AdMobLocation location) => Debug.Log ($"AdMob: {type} banner at {location}");

		public static void destroyBanner () => Debug.Log ("AdMob: banner removed");

		public static void requestInterstital (string androidId, string iosId) => interstitial = fill;

		public static bool isInterstitalReady () => interstitial;

		public static void displayInterstital ()
		{
			Debug.Log ("AdMob: interstitial shown");
			interstitial = false;
		}
	}
}
