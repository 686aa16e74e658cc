using UnityEngine;
using GoogleMobileAds.Api;

public class AdMobManager : MonoBehaviour
{
    public static AdMobManager _adMobManager;

    const string _interstitialAdUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

    InterstitialAd _interstitialAd;

    void Awake()
    {
        _adMobManager = this;
    }

    void Start()
    {
        LoadInterstitialAd();
    }

    void LoadInterstitialAd()
    {
        InterstitialAd.Load(_interstitialAdUnitId, new AdRequest(), (_ad, _error) => _interstitialAd = _ad);
    }

    public void ShowInterstitialAd()
    {
        if(_interstitialAd != null && _interstitialAd.CanShowAd())
        {
            _interstitialAd.Show();
        }
        LoadInterstitialAd();
    }
}
