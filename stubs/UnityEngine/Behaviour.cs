// Stand-in for the Unity engine's Behaviour (see README): a component that can be enabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool m_enabled = true;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value)
                    return;
                m_enabled = value;
                MonoBehaviour b = this as MonoBehaviour;
                if (b != null && b.m_awoken && gameObject.activeInHierarchy)
                    Engine.Message(b, value ? "OnEnable" : "OnDisable", null);
            }
        }
    }
}
