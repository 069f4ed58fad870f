/*
 * Static helpers that start and show ads from several networks, using the ids in the public static
 * string fields. On Android, interstitials alternate between two networks by level parity. Init
 * methods set up or cache a network before its show method is used. The two display coroutines
 * must be run through a MonoBehaviour's StartCoroutine. Alternation state is kept in PlayerPrefs
 * under "togle_Admob" and "togle_Leatbolt", so it persists between sessions.
 */
using UnityEngine;
using System.Collections;

public class AdsTest
{
    #region AllAds
    public static string UnityAdsId = "YOUR_UNITY_ADS_GAME_ID";
    public static string LeadboltIntertestialID = "YOUR_LEADBOLT_INTERSTITIAL_SECTION_ID";
    public static string LeatboltAudioAd = "YOUR_LEADBOLT_AUDIO_SECTION_ID";
    #endregion

    #region LeatboltFullScreenAdID
    public static string LeatboltAlertID = string.Empty;
    #endregion

    #region AdsColony
    public static string AppID = string.Empty;
    public static string Appversion = string.Empty;
    public static string ZoneID = string.Empty;
    #endregion

    void Start()
    {
    }

    public static void ShowAlertAd()
    {
        AdController.initAdWithSectionId(LeatboltAlertID, AdController.TYPE_DISPLAY);
        AdController.loadAd();
    }

    public static void InitializeChartboost()
    {
        // Caches an interstitial at the default location, so a later ShowChatboost at the same
        // location has one ready.
        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
    }

    public static void ShowChatboost()
    {
        ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
    }
	public static void InitializeAdsColony()
	{
		// ZoneID is passed as the only zone. DisplayColonyAds polls and shows that same zone, so
		// both use whatever value it holds when this runs.
		AdColony.Configure(Appversion, AppID, new string[] { ZoneID });
	}

    public static void InitializeUnityAds(bool testmode)
    {
        UnityEngine.Advertisements.Advertisement.Initialize(AdsTest.UnityAdsId, testmode);
    }
	public static void ResetToggles()
	{
		PlayerPrefs.SetInt("togle_Leatbolt",0);
        PlayerPrefs.SetInt("togle_Admob", 0);
	}

	public static void Toggle_ads(int levelnumber)
	{
        if (Application.platform == RuntimePlatform.Android)
        {

            // Even levels go to AdMob and odd ones to Leadbolt, and each branch re-arms the other.
            // Levels 2, 3, 4 therefore show AdMob, Leadbolt, AdMob, while playing level 2 twice in
            // a row skips the second show. A negative odd number gives a remainder of -1 and takes
            // the Leadbolt branch.
            if (levelnumber % 2 == 0)
            {
                if (PlayerPrefs.GetInt("togle_Admob") == 0)
                {
                    AdmobAd.Instance().LoadInterstitialAd(false);
                    PlayerPrefs.SetInt("togle_Admob", 1);
                    PlayerPrefs.SetInt("togle_Leatbolt", 0);
                    Debug.Log("Admob Called");
                }

            }
            else
            {
                if (PlayerPrefs.GetInt("togle_Leatbolt") == 0)
                {
                    AdsTest.ShowLeadboltIntertestial();
                    PlayerPrefs.SetInt("togle_Leatbolt", 1);
                    PlayerPrefs.SetInt("togle_Admob", 0);
                    Debug.Log("LeatBolt Called");
                }
            }
        }
    }
    #region Show Adsfunctions
    public static void ShowLeadboltIntertestial()
    {
        AdController.initAdWithSectionId(LeadboltIntertestialID, AdController.TYPE_DISPLAY);
        AdController.loadAd();
    }
    public static void ShowLeadboltAudioAD()
    {
        AdController.initAdWithSectionId(LeatboltAudioAd, AdController.TYPE_AUDIO);
        AdController.loadAudioAd();
    }
    public static IEnumerator displayunityads()
    {
        // Polls once per frame; if the ad never becomes ready, the coroutine never ends.
        while (!UnityEngine.Advertisements.Advertisement.IsReady())
        {
            yield return null;
        }
        UnityEngine.Advertisements.Advertisement.Show();
    }
	public static IEnumerator DisplayColonyAds()
	{
		while (!AdColony.IsVideoAvailable(ZoneID))
		{
			yield return null;
		}
		AdColony.ShowVideoAd(ZoneID);
	}
	#endregion
}
