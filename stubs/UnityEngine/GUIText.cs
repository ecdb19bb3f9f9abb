// Stand-in for the Unity engine's GUIText (see README): a screen text that keeps what it shows.
namespace UnityEngine
{
    public class GUIText : Behaviour
    {
        public string text;
    }
}
