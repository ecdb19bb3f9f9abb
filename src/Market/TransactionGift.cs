/*
 * Grants a ticket quantity for free through Store.Give and reports Success when the grant is
 * accepted.
 */
namespace Market {
    public class TransactionGift : ITransaction {

        private bool m_buyOnce;
        private float m_quantity;
        private Ticket m_ticket;

        public TransactionGift(float quantity, Ticket ticket, bool buyOnce) {
            m_quantity = quantity;
            m_ticket = ticket;
            m_buyOnce = buyOnce;
        }

        public event TransactionHandler Fail;

        public event TransactionHandler Success;

        public void Excecute() {
            // With BuyOnce set, an already owned ticket is skipped. No event fires in that case,
            // nor when Give refuses, such as for a zero quantity.
            if (!BuyOnce || !Ticket.IsBought()) {
                if ( Store.GetInstance().Give(Ticket, Quantity)) {
                    if (Success != null)
                        Success(this);
                }
            }
        }

        public bool BuyOnce {
            get { return m_buyOnce; }
            set { m_buyOnce = value; }
        }

        /// <summary>
        /// No currency or price is involved, so these report null and 0 and ignore assignments.
        /// </summary>
        public Currency Exchange {
            get { return null; }
            set { }
        }

        public float Price {
            get { return 0; }
            set { }
        }

        public float Quantity {
            get { return m_quantity; }
            set { m_quantity = value; }
        }

        public Ticket Ticket {
            get { return m_ticket; }
            set { m_ticket = value; }
        }
    }
}
