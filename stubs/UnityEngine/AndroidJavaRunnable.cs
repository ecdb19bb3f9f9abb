// Stand-in for the Unity engine's AndroidJavaRunnable (see README): code handed to the Java side to run.
namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();
}
