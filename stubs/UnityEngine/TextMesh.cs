// Stand-in for the Unity engine's TextMesh (see README): a text in the world; callers use only its object.
namespace UnityEngine
{
    public class TextMesh : Component
    {
    }
}
