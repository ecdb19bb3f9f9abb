// Stand-in for Unity Ads' ShowOptions (see README): the result callback and whether to pause.
using System;

namespace UnityEngine.Advertisements
{
    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
        public bool pause;
    }
}
