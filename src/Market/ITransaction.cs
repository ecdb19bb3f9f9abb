/*
 * A purchase of a Ticket at Price in the Exchange currency, run by Excecute; Success and Fail
 * handlers receive the transaction.
 */
namespace Market {
    public interface ITransaction {
        event TransactionHandler Fail;

        event TransactionHandler Success;

        void Excecute();

        bool BuyOnce { get; set; }

        Currency Exchange { get; set; }

        float Price { get; set; }

        float Quantity { get; set; }

        Ticket Ticket { get; set; }
    }
}
