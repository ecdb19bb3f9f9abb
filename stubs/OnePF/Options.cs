// Stand-in for the OpenIAB billing plug-in's Options (see README): the settings given to OpenIAB.init.
using System.Collections.Generic;

namespace OnePF
{
    public class Options
    {
        public OptionsVerifyMode verifyMode;
        public SearchStrategy storeSearchStrategy;
        public Dictionary<string, string> storeKeys;
    }
}
