// Stand-ins for the ad networks that AdsTest calls (Unity Ads, Leadbolt, Chartboost, AdColony and
// the AdMob plug-in): no ad is served; each call writes one line naming its network and the id it got.
using UnityEngine;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		internal static string gameId;

		public static void Initialize(string id, bool testMode) {
			gameId = id;
			Debug.Log("Unity Ads: initialize " + id + (testMode ? " (test mode)" : ""));
		}

		/// <summary>
		/// Ready once Initialize ran.
		/// </summary>
		public static bool IsReady() { return gameId != null; }

		public static void Show() { Debug.Log("Unity Ads: show " + gameId); }
	}
}

namespace ChartboostSDK {
	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation();
		public override string ToString() { return "Default"; }
	}

	public static class Chartboost {
		public static void cacheInterstitial(CBLocation location) { Debug.Log("Chartboost: cache interstitial " + location); }
		public static void showInterstitial(CBLocation location) { Debug.Log("Chartboost: show interstitial " + location); }
	}
}

/// <summary>
/// Leadbolt.
/// </summary>
public static class AdController {
	public const string TYPE_DISPLAY = "display", TYPE_AUDIO = "audio";
	static string sectionId;

	public static void initAdWithSectionId(string id, string type) {
		sectionId = id;
		Debug.Log("Leadbolt: init " + type + " section " + id);
	}

	public static void loadAd() { Debug.Log("Leadbolt: load ad " + sectionId); }
	public static void loadAudioAd() { Debug.Log("Leadbolt: load audio ad " + sectionId); }
}

public static class AdColony {
	internal static string[] zones = new string[0];

	public static void Configure(string version, string appId, string[] zoneIds) {
		zones = zoneIds;
		Debug.Log("AdColony: configure app " + appId + " version " + version + " zones " + string.Join(",", zoneIds));
	}

	/// <summary>
	/// True for a zone that Configure named.
	/// </summary>
	public static bool IsVideoAvailable(string zoneId) { return System.Array.IndexOf(zones, zoneId) >= 0; }

	public static void ShowVideoAd(string zoneId) { Debug.Log("AdColony: show video " + zoneId); }
}

public class AdmobAd {
	static readonly AdmobAd instance = new AdmobAd();
	public static AdmobAd Instance() { return instance; }
	public void LoadInterstitialAd(bool show) { Debug.Log("AdMob: load interstitial" + (show ? " and show" : "")); }
}
