// Stand-in for the Unity engine's AudioSource (see README): keeps its clip, loop flag and whether it plays; no sound, clips never end.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        private bool m_playing;

        public bool isPlaying { get { return m_playing; } }

        public void Play()
        {
            m_playing = true;
        }

        public void Stop()
        {
            m_playing = false;
        }
    }
}
