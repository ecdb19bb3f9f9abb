/*
 * Buys a ticket with an in-game currency: Excecute checks the balance, grants the ticket, then
 * deducts the cost, all through the Store singleton, and raises Success only when all three steps
 * succeed. All values are plain fields set in the constructor and can be reassigned through the
 * properties.
 */
namespace Market
{

    public class TransactionVirtual : ITransaction
    {
        private bool m_buyOnce;
        private Currency m_currency;
        private float m_price;
        private float m_quantity;
        private Ticket m_ticket;

        public TransactionVirtual(float price, float quantity, Ticket ticket, Currency currency, bool buyOnce)
        {
            m_price = price;
            m_currency = currency;
            m_quantity = quantity;
            m_ticket = ticket;
            m_buyOnce = buyOnce;
        }

        public event TransactionHandler Fail;
        public event TransactionHandler Success;

        public void Excecute()
        {
            // A buy-once ticket that is already bought ends the call silently, without Success or
            // Fail.
            if (this.BuyOnce && this.Ticket.IsBought())
            {
                return;
            }

            // The cost is price times quantity; for example, price 50 and quantity 2 check for 100
            // units of Exchange.
            if (Store.GetInstance().Enough(this.Exchange, this.Price * this.Quantity))
            {
                // The ticket is granted before the currency is taken; a false from Give or Take
                // stops the chain with no event raised.
                if (Store.GetInstance().Give(this.Ticket, this.Quantity))
                {
                    if (Store.GetInstance().Take(this.Exchange, this.Price * this.Quantity))
                    {
                        if (Success != null)
                        {
                            Success(this);
                        }
                    }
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
            get { return m_currency; }
            set { m_currency = value; }
        }

        public float Price
        {
            get { return m_price; }
            set { m_price = value; }
        }

        public float Quantity
        {
            get { return m_quantity; }
            set { m_quantity = value; }
        }

        public Ticket Ticket
        {
            get { return m_ticket; }
            set { m_ticket = value; }
        }

        #endregion ItransactionMethods
    }
}
