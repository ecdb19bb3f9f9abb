// Stand-in for Unity Ads' ShowResult (see README): how a shown ad ended.
namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Finished,
        Skipped,
        Failed
    }
}
