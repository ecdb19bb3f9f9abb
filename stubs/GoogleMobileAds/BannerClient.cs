// Stand-in for the Google Mobile Ads plug-in's Android banner client (see README): calls are taken,
// nothing ever loads.
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Android
{
    public class BannerClient
    {
        public void LoadAd(AdRequest request)
        {
        }
    }
}
