// Stand-in for the Unity engine's Coroutine (see README): a running routine, stepped by Engine.
using System.Collections;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal IEnumerator m_routine;
        internal Coroutine m_waitingFor;
        internal float m_resumeTime;
        internal bool m_endOfFrame;
        internal bool m_done;
        internal int m_frame;
    }
}
