using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The menu's full-screen ad, loaded at start and shown when asked.
/// </summary>
public class BannerADFullSizeOnMenu : MonoBehaviour
{
    public static BannerADFullSizeOnMenu _instance;
    InterstitialAd _interstitial;

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        _interstitial = new InterstitialAd(PublicSet.appidBannerFullSize);
        _interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void ShowAD()
    {
        if (_interstitial.IsLoaded())
        {
            _interstitial.Show();
        }
    }
}
