// Stand-in for the Unity engine's TouchPhase (see README): where a touch is in its life.
namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended
    }
}
