// Stand-in for the OpenIAB billing plug-in's OpenIAB (see README): there is no store here, so a purchase
// answers unpaid through OpenIABEventManager; only a test may switch paying on.
using System.Collections.Generic;

namespace OnePF
{
    public static class OpenIAB
    {
        /// <summary>For tests only: when true, purchaseProduct pays. Default false; nothing else sets it.</summary>
        public static bool testPaid;

        private static Dictionary<string, string> s_storeSkus = new Dictionary<string, string>();

        public static void init(Options options)
        {
            OpenIABEventManager.RaiseBillingSupported();
        }

        public static void mapSku(string sku, string storeName, string storeSku)
        {
            s_storeSkus[sku] = storeSku;
        }

        public static void purchaseProduct(string sku, string developerPayload)
        {
            string storeSku;
            if (!s_storeSkus.TryGetValue(sku, out storeSku))
                storeSku = sku;
            if (testPaid)
                OpenIABEventManager.RaisePurchaseSucceeded(new Purchase(sku));
            else
                OpenIABEventManager.RaisePurchaseFailed(1, "Purchase of " + storeSku + " not paid");
        }

        public static void consumeProduct(Purchase purchase)
        {
            OpenIABEventManager.RaiseConsumePurchaseSucceeded(purchase);
        }

        public static void unbindService()
        {
        }
    }
}
