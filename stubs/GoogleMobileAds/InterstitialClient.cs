// Stand-in for the Google Mobile Ads plug-in's Android interstitial client (see README): calls are taken,
// nothing ever loads.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Android
{
    public class InterstitialClient
    {
        public event EventHandler<EventArgs> OnAdClosed;

        public void CreateInterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
        }

        public bool IsLoaded()
        {
            return false;
        }

        public void ShowInterstitial()
        {
        }
    }
}
