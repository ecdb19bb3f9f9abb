// Stand-in for the Google Mobile Ads plug-in's client factory (see README): builds the ad clients.
using GoogleMobileAds.Android;

namespace GoogleMobileAds
{
    public static class GoogleMobileAdsClientFactory
    {
        public static InterstitialClient BuildInterstitialClient()
        {
            return new InterstitialClient();
        }

        public static RewardBasedVideoAdClient BuildRewardBasedVideoAdClient()
        {
            return new RewardBasedVideoAdClient();
        }
    }
}
