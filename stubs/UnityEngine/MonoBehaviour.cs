// Stand-in for the Unity engine's MonoBehaviour (see README): Invoke, InvokeRepeating and coroutines,
// run by Engine's frames.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Invoke is InvokeRepeating with repeat -1, and each entry stores its due time as Time.time
    /// plus the delay.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool m_awoken;
        internal bool m_started;
        internal List<Invocation> m_invokes = new List<Invocation>();

        internal class Invocation
        {
            public string method;
            public float time;
            public float repeat;
        }

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            m_invokes.Add(new Invocation { method = methodName, time = Time.time + time, repeat = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            m_invokes.RemoveAll(i => i.method == methodName);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
