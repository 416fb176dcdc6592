// Stand-in for the rest of the Google Mobile Ads plugin (GoogleMobileAds.Api) and the ad network
// behind it: no network. Loading marks an ad loaded, as a served ad would; a loaded banner shows
// itself. Showing and hiding print which ad unit is shown or hidden.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }

    public class BannerView
    {
        readonly string _adUnitId;
        bool _loaded;

        // The position is the plugin's AdPosition, which the game's assembly holds.
        public BannerView(string adUnitId, AdSize adSize, Enum position)
        {
            _adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            _loaded = true;
            Show();
        }

        public void Show()
        {
            if (_loaded)
            {
                Console.WriteLine("ad banner " + _adUnitId + " shown");
            }
        }

        public void Hide()
        {
            Console.WriteLine("ad banner " + _adUnitId + " hidden");
        }
    }

    public class InterstitialAd
    {
        readonly string _adUnitId;
        bool _loaded;

        public InterstitialAd(string adUnitId)
        {
            _adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            _loaded = true;
        }

        public bool IsLoaded()
        {
            return _loaded;
        }

        public void Show()
        {
            if (_loaded)
            {
                Console.WriteLine("ad full-screen " + _adUnitId + " shown");
            }
        }
    }
}
