// Stand-in for the Unity engine's Sprite (see README): a picture asset, compared by reference.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
