/*
 * The signature of ITransaction's Success and Fail events, which receive the transaction itself.
 */
namespace Market {
    public delegate void TransactionHandler(ITransaction transaction);
}
