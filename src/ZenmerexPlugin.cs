/*
 * Static facade that forwards ad and analytics calls to the handlers held by WelbeVelManager.
 * PreloadAds enables and preloads interstitials, and rewarded video if asked, then starts the
 * advertising-id request; the initialized flag makes later calls return at once.
 */
using System;
using UnityEngine;
using WelbeVel;
using WelbeVel.Ads;
using WelbeVel.Ads.Api;
using WelbeVel.Analytics;
using WelbeVel.Analytics.Api;

public class ZenmerexPlugin
{
    public static string UniqueIdentifier { get; private set; }
    private static bool initialized = false;
    private static bool initializedAdvertisingID = false;
    /// <summary>
    /// Resolved on every access, so whichever handler WelbeVelManager holds at call time is used.
    /// </summary>
    private static IAdHandler AdHandler => WelbeVelManager.Advertisement.AdHandler;
    private static IAnalyticsHandler AnalyticsHandler => WelbeVelManager.AnalyticsHandler;

    public static void PreloadAds(bool enableRewardedVideo = false)
    {
        if (initialized)
        {
            return;
        }

        AdHandler.SetInterstitialAdEnabledState(true);
        AdHandler.PreloadInterstitialAd();

        if (enableRewardedVideo)
        {
            AdHandler.SetRewardedVideoAdEnabledState(true);
            AdHandler.PreloadRewardedVideoAd();
            Debug.Log(SystemInfo.deviceUniqueIdentifier);
        }

        InitAdvertisingID();
        initialized = true;
    }

    public static void InitAdvertisingID()
    {
        if (!initializedAdvertisingID)
        {
            Application.RequestAdvertisingIdentifierAsync((advertisingId, trackingEnabled, error) =>
            {
                Debug.Log("advertisingId " + advertisingId + " " + trackingEnabled + " " + error);
                // Keeps the id when tracking is on, or when a non-empty id arrives with tracking
                // off; otherwise UniqueIdentifier keeps its previous value.
                if (trackingEnabled || !string.IsNullOrEmpty(advertisingId))
                {
                    UniqueIdentifier = advertisingId;
                }
            });
            // Set before the callback runs, so a second call never requests again, even if the
            // first request returns no id.
            initializedAdvertisingID = true;
        }
    }

    public static void ShowAds(Action onClosed, Action onFailed)
    {
        AdHandler.ShowInterstitialAd(onClosed, onFailed);
    }

    public static void ShowRewardedVideo(Action onSuccess, Action onClosed, Action onFailed)
    {
        AdHandler.ShowRewardedVideoAd(onSuccess, onClosed, onFailed);
    }

    public static void TrackScene(string sceneName)
    {
        AnalyticsHandler.LogScreen(sceneName);
    }
}
