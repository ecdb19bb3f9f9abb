// Stand-in for the Google Mobile Ads plug-in's Android rewarded-video client (see README): calls are
// taken, nothing ever loads, so no reward comes.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Android
{
    public class RewardBasedVideoAdClient
    {
        public event EventHandler<Reward> OnAdRewarded;

        public void CreateRewardBasedVideoAd()
        {
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
        }

        public bool IsLoaded()
        {
            return false;
        }

        public void ShowRewardBasedVideoAd()
        {
        }
    }
}
