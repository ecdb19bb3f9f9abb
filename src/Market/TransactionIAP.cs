/*
 * Buys a ticket through OpenIAB. The constructor subscribes to the shared IAPListener, and
 * Excecute starts the purchase. The first matching success, failure or billing-not-supported
 * callback raises Success or Fail and detaches all three handlers. Each successful purchase grants
 * a quantity of 1.
 */
using OnePF;

namespace Market {
    public class TransactionIAP : ITransaction {
        private bool m_buyOnce;

        protected Ticket m_ticket;

        public TransactionIAP(Ticket ticket, bool buyOnce) {
            m_ticket = ticket;
            m_buyOnce = buyOnce;

            // Subscribing at construction means the IAPListener instance alive now is the one
            // whose events reach this transaction.
            IAPListener.GetInstance().PurchaseSucceded += PurchaseSucceded;
            IAPListener.GetInstance().PurchaseFailed += PurchaseFailed;
            IAPListener.GetInstance().BillingNotSupported += BillingNotSupported;
        }

        public event TransactionHandler Fail;

        public event TransactionHandler Success;

        protected virtual void BillingNotSupported(string obj) {
            if (Fail != null)
                Fail(this);

            IAPListener.GetInstance().PurchaseSucceded -= PurchaseSucceded;
            IAPListener.GetInstance().PurchaseFailed -= PurchaseFailed;
            IAPListener.GetInstance().BillingNotSupported -= BillingNotSupported;
        }

        public virtual void Excecute() {

            // The purchase is only requested when BuyOnce does not block it and the ticket has a
            // non-empty IAP id.
            if (!BuyOnce || !Ticket.IsBought()) {
                if (Ticket.IsIAP()) {
                    OpenIAB.purchaseProduct(Ticket.IdIAP, string.Empty);
                }    
            }
        }

        protected virtual void PurchaseFailed(int codError, string obj) {
            if ( Fail != null )
                Fail(this);

            IAPListener.GetInstance().PurchaseSucceded -= PurchaseSucceded;
            IAPListener.GetInstance().PurchaseFailed -= PurchaseFailed;
            IAPListener.GetInstance().BillingNotSupported -= BillingNotSupported;
        }

        protected virtual void PurchaseSucceded(Purchase obj) {
            // Purchases of other SKUs are ignored and the handlers stay attached, so this
            // transaction keeps waiting for its own product.
            if (obj == null || obj.Sku != Ticket.IdIAP)
                return;
            if ( Store.GetInstance().Give(Ticket, Quantity)) {
                if (Success != null)
                    Success(this);
            }
            
            // Detaching prevents a later purchase of the same SKU from crediting this transaction
            // again.
            IAPListener.GetInstance().PurchaseSucceded -= PurchaseSucceded;
            IAPListener.GetInstance().PurchaseFailed -= PurchaseFailed;
            IAPListener.GetInstance().BillingNotSupported -= BillingNotSupported;
        }

        public bool BuyOnce {
            get { return m_buyOnce; }
            set { m_buyOnce = value; }
        }

        public Currency Exchange {
            get { return null; }
            set { }
        }

        public float Price {
            get { return 0; }
            set { }
        }

        public float Quantity {
            get { return 1; }
            set { }
        }

        public Ticket Ticket {
            get { return m_ticket; }
            set { m_ticket = value; }
        }
    }
}
