// Stand-in for the Unity engine's WaitForEndOfFrame (see README): resumes at the end of the frame.
namespace UnityEngine
{
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}
