/*
 * An in-app purchase transaction whose success override only forwards to the TransactionIAP
 * handler, adding nothing of its own.
 */
namespace Market
{

    public class TransactionRemoveAds : TransactionIAP
    {
        public TransactionRemoveAds(Ticket ticket, bool buyOnce)
            : base(ticket, buyOnce)
        {
        }

        protected override void PurchaseSucceded(OnePF.Purchase obj)
        {
            base.PurchaseSucceded(obj);
        }
    }
}
