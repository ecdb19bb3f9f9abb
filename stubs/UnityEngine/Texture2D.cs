// Stand-in for the Unity engine's Texture2D (see README): a 2D picture asset.
namespace UnityEngine
{
    public class Texture2D : Texture
    {
    }
}
