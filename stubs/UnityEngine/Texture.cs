// Stand-in for the Unity engine's Texture (see README): a picture asset, compared by reference.
namespace UnityEngine
{
    public class Texture : Object
    {
    }
}
