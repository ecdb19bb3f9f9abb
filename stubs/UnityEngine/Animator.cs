// Stand-in for the Unity engine's Animator (see README): keeps the state it was told to play, its speed and integer parameters; no clips run.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public float speed = 1f;
        private int m_state;
        // State name hash to tag hash, as a controller asset would give them; set by a host. A list, so Instantiate copies it.
        private List<KeyValuePair<int, int>> m_tags = new List<KeyValuePair<int, int>>();
        private Dictionary<string, int> m_integers = new Dictionary<string, int>();

        // Hashes are compared as given, so a state played by its full path ("Base Layer.Idle") answers to that name.
        public void Play(int stateNameHash)
        {
            m_state = stateNameHash;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            int tag = 0;
            foreach (KeyValuePair<int, int> pair in m_tags)
            {
                if (pair.Key == m_state)
                {
                    tag = pair.Value;
                }
            }
            return new AnimatorStateInfo(m_state, tag);
        }

        public void SetStateTag(string stateName, string tag)
        {
            m_tags.Add(new KeyValuePair<int, int>(StringToHash(stateName), StringToHash(tag)));
        }

        public void SetInteger(string name, int value)
        {
            m_integers[name] = value;
        }

        public int GetInteger(string name)
        {
            int value;
            m_integers.TryGetValue(name, out value);
            return value;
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
