// Stand-in for the Unity engine's YieldInstruction (see README): what a coroutine may yield.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
