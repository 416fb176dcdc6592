using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The menu's banner. The first show creates and loads it, a later one shows it again.
/// </summary>
public class BannerAD : MonoBehaviour
{
    public static BannerAD _instance;
    BannerView _bannerView;

    void Awake()
    {
        _instance = this;
    }

    public void BannerAdShow()
    {
        if (_bannerView == null)
        {
            _bannerView = new BannerView(PublicSet.appidBanner, AdSize.Banner, AdPosition.Bottom);
            _bannerView.LoadAd(new AdRequest.Builder().Build());
        }
        else
        {
            _bannerView.Show();
        }
    }

    public void BannerHide()
    {
        _bannerView.Hide();
    }
}
