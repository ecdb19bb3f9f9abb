// Stand-in for the OpenIAB billing plug-in's OpenIAB_Android (see README): the store names.
namespace OnePF
{
    public static class OpenIAB_Android
    {
        public const string STORE_GOOGLE = "com.google.play";
    }
}
