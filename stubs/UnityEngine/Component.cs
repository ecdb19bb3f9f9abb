// Stand-in for the Unity engine's Component (see README): the shortcuts to the GameObject's parts.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject
        {
            get { return m_gameObject; }
        }

        public Transform transform
        {
            get { return m_gameObject.transform; }
        }

        public override string name
        {
            get { return m_gameObject.name; }
            set { m_gameObject.name = value; }
        }

        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return m_gameObject.GetComponentsInChildren<T>(); }
        public bool CompareTag(string tag) { return m_gameObject.CompareTag(tag); }

        public AudioSource audio { get { return m_gameObject.audio; } }
        public Collider collider { get { return m_gameObject.collider; } }
        public Collider2D collider2D { get { return m_gameObject.collider2D; } }
        public Rigidbody rigidbody { get { return m_gameObject.rigidbody; } }
        public Animation animation { get { return m_gameObject.animation; } }
    }
}
