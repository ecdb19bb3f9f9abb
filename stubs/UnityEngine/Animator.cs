// Stand-in for the Unity engine's Animator (see README): keeps the state it was told to play, its speed and integer parameters; no clips run.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public float speed = 1f;
        private int m_state;
        private Dictionary<string, int> m_integers = new Dictionary<string, int>();

        // Hashes are compared as given, so a state played by its full path ("Base Layer.Idle") answers to that name.
        public void Play(int stateNameHash)
        {
            m_state = stateNameHash;
        }

        // No controller asset gives the states tags here, so tagHash is 0.
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(m_state, 0);
        }

        public void SetInteger(string name, int value)
        {
            m_integers[name] = value;
        }

        // 32-bit FNV-1a of the UTF-8 bytes: stable across runs.
        public static int StringToHash(string name)
        {
            uint hash = 2166136261;
            foreach (byte b in Encoding.UTF8.GetBytes(name))
            {
                hash = (hash ^ b) * 16777619;
            }
            return (int)hash;
        }
    }
}
