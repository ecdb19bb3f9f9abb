// Stand-in for the OpenIAB billing plug-in's OptionsVerifyMode (see README): how receipts are verified.
namespace OnePF
{
    public enum OptionsVerifyMode
    {
        VERIFY_SKIP
    }
}
