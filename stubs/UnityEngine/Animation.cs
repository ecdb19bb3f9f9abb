// Stand-in for the Unity engine's Animation (see README): only whether it plays; no clips run.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        private bool m_playing;

        public bool isPlaying { get { return m_playing; } }

        public bool Play()
        {
            m_playing = true;
            return true;
        }

        public void Stop()
        {
            m_playing = false;
        }
    }
}
