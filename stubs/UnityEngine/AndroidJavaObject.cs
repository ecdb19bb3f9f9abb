// Stand-in for the Unity engine's AndroidJavaObject (see README): the Java bridge, which refuses: there is no Java off Android.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        protected AndroidJavaObject()
        {
            throw Refused();
        }

        internal static Exception Refused()
        {
            return new NotSupportedException("Java is not available off Android.");
        }

        public void Call(string methodName, params object[] args) { throw Refused(); }
        public void CallStatic(string methodName, params object[] args) { throw Refused(); }
        public T CallStatic<T>(string methodName, params object[] args) { throw Refused(); }
        public T GetStatic<T>(string fieldName) { throw Refused(); }
        public void Dispose() { }
    }
}
