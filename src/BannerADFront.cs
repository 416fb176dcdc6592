using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The full-screen ad between rounds. Ends of rounds are counted in PlayerPrefs, so the count
/// carries over from one scene to the next; a failed round shows the ad once the count is due.
/// </summary>
public class BannerADFront : MonoBehaviour
{
    public static BannerADFront _instance;

    [SerializeField]
    int _adCount = 3; // ends of rounds before the ad shows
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

    public void GameOverSetADTimer()
    {
        PlayerPrefs.SetInt(PublicSet.adTimer, PlayerPrefs.GetInt(PublicSet.adTimer) + 1);
    }

    public void CallAD()
    {
        if (PlayerPrefs.GetInt(PublicSet.adTimer) >= _adCount && _interstitial.IsLoaded())
        {
            _interstitial.Show();
            PlayerPrefs.SetInt(PublicSet.adTimer, 0);
        }
    }
}
