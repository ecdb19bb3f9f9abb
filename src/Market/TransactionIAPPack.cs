/*
 * Sells a bundle through in-app billing: one purchasable ticket whose confirmed purchase grants
 * that ticket and then runs every wrapped transaction. The constructor copies the item sequence
 * and subscribes to the shared IAPListener's three events. Excecute starts the store purchase for
 * the ticket's IAP id, and the listener callbacks finish the deal. A matching success, any
 * failure, or missing billing support each unsubscribe all three handlers, so later purchase
 * events no longer reach this instance. Price, Exchange and Quantity are fixed at 0, null and 1
 * and ignore assignments.
 */
using System.Collections.Generic;

namespace Market
{

    public class TransactionIAPPack : ITransaction
    {
        private bool m_buyOnce;

        protected ITransaction[] m_items;

        protected Ticket m_ticket;

        public TransactionIAPPack(Ticket ticket, IEnumerable<ITransaction> items, bool buyOnce)
        {
            m_ticket = ticket;
            m_buyOnce = buyOnce;

            // The sequence is enumerated twice, first to count and then to fill the array, so it
            // must yield the same items in the same order both times; an empty sequence gives a
            // zero-length array.
            int i = 0;
            foreach (ITransaction item in items)
            {
                i++;
            }
            m_items = new ITransaction[i];

            i = 0;
            foreach (ITransaction item in items)
            {
                m_items[i++] = item;
            }

            // Subscribing here means the instance hears every purchase event from the listener
            // from construction on, even before Excecute is called.
            IAPListener.GetInstance().PurchaseSucceded += PurchaseSucceded;
            IAPListener.GetInstance().PurchaseFailed += PurchaseFailed;
            IAPListener.GetInstance().BillingNotSupported += BillingNotSupported;
        }

        public event TransactionHandler Fail;

        public event TransactionHandler Success;

        protected virtual void BillingNotSupported(string obj)
        {
            if (Fail != null)
            {
                Fail(this);
            }
            IAPListener.GetInstance().PurchaseSucceded -= PurchaseSucceded;
            IAPListener.GetInstance().PurchaseFailed -= PurchaseFailed;
            IAPListener.GetInstance().BillingNotSupported -= BillingNotSupported;
        }

        public virtual void Excecute()
        {
            // Both early returns end without raising Success or Fail, so callers get no event when
            // a buy-once ticket is already owned or the ticket is not an IAP item.
            if (this.BuyOnce && this.Ticket.IsBought())
            {
                return;
            }
            if (!this.Ticket.IsIAP())
            {
                return;
            }

            OnePF.OpenIAB.purchaseProduct(this.Ticket.IdIAP,string.Empty);
        }

        protected virtual void PurchaseFailed(int codError, string obj)
        {
            // Raised for any failure the listener reports, with no check that it concerns this
            // ticket's id.
            if (Fail != null)
            {
                Fail(this);
            }
            IAPListener.GetInstance().PurchaseSucceded -= PurchaseSucceded;
            IAPListener.GetInstance().PurchaseFailed -= PurchaseFailed;
            IAPListener.GetInstance().BillingNotSupported -= BillingNotSupported;
        }

        protected virtual void PurchaseSucceded(OnePF.Purchase obj)
        {
            // Purchases for other ids are ignored and the handlers stay attached, so this instance
            // keeps waiting for its own id.
            if (obj == null || obj.Sku != this.Ticket.IdIAP)
            {
                return;
            }
            IAPListener.GetInstance().PurchaseSucceded -= PurchaseSucceded;
            IAPListener.GetInstance().PurchaseFailed -= PurchaseFailed;
            IAPListener.GetInstance().BillingNotSupported -= BillingNotSupported;

            // Quantity is always 1 here. The wrapped items run, and Success fires, only when the
            // store accepts the grant; if Give returns false, neither event is raised.
            if (Store.GetInstance().Give(this.Ticket, Quantity))
            {
                foreach (var item in m_items)
                {
                    item.Excecute();
                }

                if (Success != null)
                {
                    Success(this);
                }
            }
        }

        #region ItransactionMethods

        public bool BuyOnce
        {
            get { return m_buyOnce; }
            set { m_buyOnce = value; }
        }

        public Currency Exchange
        {
            get { return null; }
            set { }
        }

        public ITransaction[] Items { get { return m_items; } }

        public float Price
        {
            get { return 0; }
            set { }
        }

        public float Quantity
        {
            get { return 1; }
            set { }
        }

        public Ticket Ticket
        {
            get { return m_ticket; }
            set { m_ticket = value; }
        }

        #endregion ItransactionMethods

    }
}
