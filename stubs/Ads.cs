// Stand-ins for the ad SDKs (StartApp, Google Mobile Ads, Unity Ads, Heyzap): no ad network is reached
// here. Only the members that the game calls; each ad shown prints one line.
using System;

namespace StartApp
{
    /// <summary>Keeps one loaded ad, which is shown once.</summary>
    public static class StartAppWrapper
    {
        public enum BannerPosition { TOP }

        static bool loaded;

        public static void loadAd() => loaded = true;
        public static void showAd() => Show();
        public static bool onBackPressed(string gameObjectName) => Show();
        public static void showSplash() => Console.WriteLine("ad: StartApp splash");
        public static void addBanner(BannerPosition position) => Console.WriteLine("ad: StartApp banner at " + position);

        static bool Show()
        {
            if (!loaded) return false;
            loaded = false;
            Console.WriteLine("ad: StartApp interstitial");
            return true;
        }
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;
        public void Show() { loaded = false; Console.WriteLine("ad: Google Mobile Ads interstitial " + adUnitId); }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady() => true;
        public static void Show() => Console.WriteLine("ad: Unity Ads");
    }
}

namespace Heyzap
{
    public static class HZInterstitialAd
    {
        public static void Show() => Console.WriteLine("ad: Heyzap interstitial");
    }
}
