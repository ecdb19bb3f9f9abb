// Stand-in for the OpenIAB billing plug-in's SearchStrategy (see README): how a store is chosen.
namespace OnePF
{
    public enum SearchStrategy
    {
        INSTALLER_THEN_BEST_FIT
    }
}
