// Stand-in for the OpenIAB billing plug-in's Inventory (see README): the purchases a store still holds.
using System.Collections.Generic;

namespace OnePF
{
    public class Inventory
    {
        private List<Purchase> m_purchases = new List<Purchase>();

        public List<Purchase> GetAllPurchases()
        {
            return m_purchases;
        }
    }
}
