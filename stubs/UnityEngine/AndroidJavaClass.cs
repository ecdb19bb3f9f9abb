// Stand-in for the Unity engine's AndroidJavaClass (see README): a Java class by name; refuses like AndroidJavaObject.
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }
    }
}
