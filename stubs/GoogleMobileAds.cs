// Stand-in for the mobile ads SDK: an ad loads at once, with no network.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class LoadAdError { }

    public class InterstitialAd
    {
        bool _shown;

        public static void Load(string adUnitId, AdRequest request, Action<InterstitialAd, LoadAdError> adLoadCallback) => adLoadCallback(new InterstitialAd(), null);

        public bool CanShowAd() => !_shown;

        public void Show()
        {
            _shown = true;
            Console.WriteLine("interstitial ad shown");
        }
    }
}
