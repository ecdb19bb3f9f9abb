// Stand-in for the OpenIAB billing plug-in's Purchase (see README): a paid purchase of one sku.
namespace OnePF
{
    public class Purchase
    {
        private string m_sku;

        public Purchase(string sku)
        {
            m_sku = sku;
        }

        public string Sku
        {
            get { return m_sku; }
        }
    }
}
