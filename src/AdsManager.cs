using GoogleMobileAds.Api;
using Heyzap;
using StartApp;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the ads that the menus ask for, one method a network; other scripts reach it through the
/// static Instance set in Awake.
/// </summary>
public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;
    public string interstitialAdUnitId;
    InterstitialAd interstitial;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        RequestInterstitial();
    }

    void RequestInterstitial()
    {
        interstitial = new InterstitialAd(interstitialAdUnitId);
        interstitial.LoadAd(new AdRequest());
    }

    public void ShowBannnerAtTop()
    {
        StartAppWrapper.addBanner(StartAppWrapper.BannerPosition.TOP);
    }

    public void ShowStartApp()
    {
        StartAppWrapper.loadAd();
        StartAppWrapper.showAd();
    }

    // The interstitial shown, the next one is loaded.
    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            RequestInterstitial();
        }
    }

    public void ShowUnityadd()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }

    public void ShowHeyzapp()
    {
        HZInterstitialAd.Show();
    }
}
