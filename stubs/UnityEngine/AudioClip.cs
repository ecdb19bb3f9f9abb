// Stand-in for the Unity engine's AudioClip (see README): a sound asset, compared by reference.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
