// Stand-in for the OpenIAB billing plug-in's OpenIABEventManager (see README): the events that carry
// billing results, raised by OpenIAB.
using System;

namespace OnePF
{
    /// <summary>
    /// Unlike the plug-in, whose native callbacks raise every event, only the four Raise methods
    /// fire here; billing-not-supported, consume-failed and inventory events never do.
    /// </summary>
    public static class OpenIABEventManager
    {
        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<Purchase> purchaseSucceededEvent;
        public static event Action<int, string> purchaseFailedEvent;
        public static event Action<Purchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;
        public static event Action<Inventory> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;

        internal static void RaiseBillingSupported()
        {
            if (billingSupportedEvent != null)
                billingSupportedEvent();
        }

        internal static void RaisePurchaseSucceeded(Purchase purchase)
        {
            if (purchaseSucceededEvent != null)
                purchaseSucceededEvent(purchase);
        }

        internal static void RaisePurchaseFailed(int errorCode, string error)
        {
            if (purchaseFailedEvent != null)
                purchaseFailedEvent(errorCode, error);
        }

        internal static void RaiseConsumePurchaseSucceeded(Purchase purchase)
        {
            if (consumePurchaseSucceededEvent != null)
                consumePurchaseSucceededEvent(purchase);
        }
    }
}
