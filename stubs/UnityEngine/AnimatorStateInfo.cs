// Stand-in for the Unity engine's AnimatorStateInfo (see README): the state an Animator is in, by hash.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        private int m_nameHash;
        private int m_tagHash;

        internal AnimatorStateInfo(int nameHash, int tagHash)
        {
            m_nameHash = nameHash;
            m_tagHash = tagHash;
        }

        public int tagHash { get { return m_tagHash; } }

        public bool IsName(string name) { return Animator.StringToHash(name) == m_nameHash; }
    }
}
