// Stand-in for the Google Mobile Ads plug-in's AdSize (see README): the banner sizes.
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }
}
