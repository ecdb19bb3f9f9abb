// Stand-in for the Unity engine's Touch (see README): one finger on the screen in pixels; a host builds them for Input.
namespace UnityEngine
{
    public struct Touch
    {
        private int m_fingerId;
        private Vector2 m_position;
        private TouchPhase m_phase;

        public Touch(int fingerId, Vector2 position, TouchPhase phase)
        {
            m_fingerId = fingerId;
            m_position = position;
            m_phase = phase;
        }

        public int fingerId { get { return m_fingerId; } }
        public Vector2 position { get { return m_position; } }
        public TouchPhase phase { get { return m_phase; } }
    }
}
