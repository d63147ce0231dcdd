// Stand-in for the WelbeVel SDK (ads, analytics, more games): a plain replacement. No ad network,
// analytics service or list of games is behind it; what it does is printed.
using System;
using UnityEngine;
using WelbeVel.Ads;
using WelbeVel.Ads.Api;
using WelbeVel.Analytics;
using WelbeVel.Analytics.Api;

namespace WelbeVel
{
    public static class WelbeVelManager
    {
        public static readonly Advertisement Advertisement = new Advertisement();
        public static readonly IAnalyticsHandler AnalyticsHandler = new AnalyticsHandler();
    }
}

namespace WelbeVel.Ads.Api
{
    public interface IAdHandler
    {
        void SetInterstitialAdEnabledState(bool enabled);
        void PreloadInterstitialAd();
        void SetRewardedVideoAdEnabledState(bool enabled);
        void PreloadRewardedVideoAd();
        void ShowInterstitialAd(Action onClosed, Action onFailed);
        void ShowRewardedVideoAd(Action onSuccess, Action onClosed, Action onFailed);
    }
}

namespace WelbeVel.Ads
{
    public class Advertisement
    {
        public readonly IAdHandler AdHandler = new AdHandler();
    }

    /// <summary>An ad shows only when it is enabled and preloaded.</summary>
    public class AdHandler : IAdHandler
    {
        bool interstitialEnabled, interstitialLoaded, videoEnabled, videoLoaded;

        public void SetInterstitialAdEnabledState(bool enabled) => this.interstitialEnabled = enabled;

        public void PreloadInterstitialAd() => this.interstitialLoaded = Preload("interstitial", this.interstitialEnabled);

        public void SetRewardedVideoAdEnabledState(bool enabled) => this.videoEnabled = enabled;

        public void PreloadRewardedVideoAd() => this.videoLoaded = Preload("rewarded video", this.videoEnabled);

        static bool Preload(string kind, bool enabled)
        {
            Debug.Log("Ads: " + kind + (enabled ? " preloaded" : " is not enabled"));
            return enabled;
        }

        public void ShowInterstitialAd(Action onClosed, Action onFailed)
        {
            if (!this.interstitialLoaded || !this.interstitialEnabled)
            {
                onFailed?.Invoke();
                return;
            }
            Debug.Log("Ads: interstitial shown");
            onClosed?.Invoke();
        }

        public void ShowRewardedVideoAd(Action onSuccess, Action onClosed, Action onFailed)
        {
            if (!this.videoLoaded || !this.videoEnabled)
            {
                onFailed?.Invoke();
                return;
            }
            Debug.Log("Ads: rewarded video shown");
            onSuccess?.Invoke();
            onClosed?.Invoke();
        }
    }
}

namespace WelbeVel.Analytics.Api
{
    public interface IAnalyticsHandler
    {
        void LogScreen(string screenName);
    }
}

namespace WelbeVel.Analytics
{
    public class AnalyticsHandler : IAnalyticsHandler
    {
        public void LogScreen(string screenName) => Debug.Log("Analytics: screen " + screenName);
    }
}

namespace WelbeVel.MoreGames
{
    /// <summary>Sits on the More Games panel, which holds the scene's BannerItems.</summary>
    public class MoreGamesManager : MonoBehaviour
    {
        public static MoreGamesManager Instance;

        void Awake() => Instance = this;

        public void Show() => this.gameObject.SetActive(true);
    }
}
