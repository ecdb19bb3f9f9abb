// Stand-in for the Google Mobile Ads plug-in's AdPosition (see README): where a banner sits.
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Bottom
    }
}
