// Stand-in for Unity Ads' Advertisement (see README): no ad service here, so nothing is supported or ever
// ready, and a show answers Failed.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isShowing
        {
            get { return false; }
        }

        public static bool isSupported
        {
            get { return false; }
        }

        public static bool isInitialized
        {
            get { return false; }
        }

        public static void Initialize(string appId, bool testMode)
        {
        }

        public static bool isReady(string zoneId)
        {
            return false;
        }

        public static void Show(string zoneId, ShowOptions options)
        {
            if (options != null && options.resultCallback != null)
                options.resultCallback(ShowResult.Failed);
        }
    }
}
