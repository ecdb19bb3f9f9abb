// Stand-in for the Google Mobile Ads plug-in's Reward (see README): what a rewarded video gives.
using System;

namespace GoogleMobileAds.Api
{
    public class Reward : EventArgs
    {
    }
}
