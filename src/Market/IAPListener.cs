/*
 * Relays the static OpenIAB billing events through one lazily created instance, so transactions
 * and the store can subscribe to instance events. The constructor attaches a handler to each of
 * the eight OpenIAB events. Each handler re-raises its own event only when someone is listening.
 * Terminate detaches them all and drops the instance. Store creates the instance in OnEnable and
 * terminates it in OnDisable. A GetInstance call after Terminate builds a new instance, and
 * handlers attached to the old one no longer receive anything.
 */
using System;
using UnityEngine;

namespace Market {
    // Retransmision de eventos iap
    internal class IAPListener {
        /// <summary>
        /// Shared instance; null until Instance or GetInstance is first called, and again after
        /// Terminate.
        /// </summary>
        private static IAPListener s_instance;

        /// <summary>
        /// Private so that construction only happens through Instance, which keeps the OpenIAB
        /// handlers attached once per instance.
        /// </summary>
        private IAPListener() {
            OnePF.OpenIABEventManager.billingSupportedEvent += Billing_Supported;
            OnePF.OpenIABEventManager.billingNotSupportedEvent += Billing_NotSupported;
            OnePF.OpenIABEventManager.purchaseSucceededEvent += Billing_PurchaseSucceeded;
            OnePF.OpenIABEventManager.purchaseFailedEvent += Billing_PurchaseFailed;
            OnePF.OpenIABEventManager.consumePurchaseSucceededEvent += Billing_ConsumePurchaseSucceeded;
            OnePF.OpenIABEventManager.consumePurchaseFailedEvent += Billing_ConsumePurchaseFailed;
            OnePF.OpenIABEventManager.queryInventorySucceededEvent += Billing_QueryInventorySucceeded;
            OnePF.OpenIABEventManager.queryInventoryFailedEvent += Billing_QueryInventoryFailed;
        }

        /// <summary>
        /// Evento que emite si el dispositivo no esta autorizado a realizar compras.
        /// </summary>
        public event Action<string> BillingNotSupported;

        /// <summary>
        /// Evento que emite si el dispositivo está autorizado a realizar compras.
        /// </summary>
        public event Action BillingSupported;

        /// <summary>
        /// Carries the error text reported when consuming a purchase fails.
        /// </summary>
        public event Action<string> ConsumePurchaseFailed;

        public event Action<OnePF.Purchase> ConsumePurchaseSucceded;

        /// <summary>
        /// Evento que emite cuando se produce un error en una transacción.
        /// </summary>
        public event Action<int, string> PurchaseFailed;

        /// <summary>
        /// Evento que emite cuando se completa correctamente una transacción.
        /// </summary>
        public event Action<OnePF.Purchase> PurchaseSucceded;

        /// <summary>
        /// Carries the error text when the inventory query fails; the success event below carries
        /// the queried inventory.
        /// </summary>
        public event Action<string> QueryInventoryFailed;

        public event Action<OnePF.Inventory> QueryInventorySucceded;

        private void Billing_ConsumePurchaseFailed(string error) {
            if (ConsumePurchaseFailed != null)
                ConsumePurchaseFailed(error);
        }

        private void Billing_ConsumePurchaseSucceeded(OnePF.Purchase purchase) {
            if (ConsumePurchaseSucceded != null)
                ConsumePurchaseSucceded(purchase);
        }

        private void Billing_NotSupported(string error) {
            if (BillingNotSupported != null)
                BillingNotSupported(error);
        }

        private void Billing_PurchaseFailed(int codError, string error) {
            if (PurchaseFailed != null)
                PurchaseFailed(codError, error);
        }

        private void Billing_PurchaseSucceeded(OnePF.Purchase purchase) {
            if (PurchaseSucceded != null)
                PurchaseSucceded(purchase);
        }

        private void Billing_QueryInventoryFailed(string error) {
            if (QueryInventoryFailed != null)
                QueryInventoryFailed(error);
        }

        private void Billing_QueryInventorySucceeded(OnePF.Inventory inventory) {
            if (QueryInventorySucceded != null)
                QueryInventorySucceded(inventory);
        }

        private void Billing_Supported() {
            if (BillingSupported != null)
                BillingSupported();
        }

        /// <summary>
        /// Creates the shared instance if missing but returns nothing; callers that need it use
        /// GetInstance.
        /// </summary>
        public static void Instance () {
            if (s_instance == null)
                s_instance = new IAPListener();
        }

        public static IAPListener GetInstance () {
            if (s_instance == null )
                IAPListener.Instance();
            return s_instance;
        }

        /// <summary>
        /// Removes exactly the handlers the constructor attached; after this the OpenIAB events
        /// reach no instance until a new one is created.
        /// </summary>
        public void Terminate() {
            OnePF.OpenIABEventManager.billingSupportedEvent -= Billing_Supported;
            OnePF.OpenIABEventManager.billingNotSupportedEvent -= Billing_NotSupported;
            OnePF.OpenIABEventManager.purchaseSucceededEvent -= Billing_PurchaseSucceeded;
            OnePF.OpenIABEventManager.purchaseFailedEvent -= Billing_PurchaseFailed;
            OnePF.OpenIABEventManager.consumePurchaseSucceededEvent -= Billing_ConsumePurchaseSucceeded;
            OnePF.OpenIABEventManager.consumePurchaseFailedEvent -= Billing_ConsumePurchaseFailed;
            OnePF.OpenIABEventManager.queryInventorySucceededEvent -= Billing_QueryInventorySucceeded;
            OnePF.OpenIABEventManager.queryInventoryFailedEvent -= Billing_QueryInventoryFailed;
            // Clearing the field lets the next Instance or GetInstance call subscribe again with a
            // fresh object.
            s_instance = null;
        }
    }
}
