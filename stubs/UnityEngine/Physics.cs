// Stand-in for the Unity engine's Physics (see README): the fixed step that moves rigidbodies and
// sends OnTrigger/OnCollision Enter, Stay and Exit when colliders' bounds start, go on and stop
// overlapping (one of the two needs a rigidbody), and raycasts against boxes and spheres.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Contacts are found by overlapping bounds rather than the colliders' actual shapes as in
    /// Unity, and each pair's phase comes from comparing this step's pairs with the last step's.
    /// </summary>
    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
        private static HashSet<(Collider, Collider)> s_contacts = new HashSet<(Collider, Collider)>();

        private static Collider[] Colliders()
        {
            return Object.FindObjectsOfType<Collider>().Where(c => c.enabled).ToArray();
        }

        internal static void Step(float deltaTime)
        {
            foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
                body.Step(deltaTime);
            Collider[] colliders = Colliders();
            HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if ((a.attachedRigidbody != null || b.attachedRigidbody != null) && a.bounds.Intersects(b.bounds))
                        contacts.Add((a, b));
                }
            foreach ((Collider a, Collider b) in contacts)
                Send(a, b, s_contacts.Contains((a, b)) ? "Stay" : "Enter");
            foreach ((Collider a, Collider b) in s_contacts)
                if (!contacts.Contains((a, b)) && a != null && b != null)
                    Send(a, b, "Exit");
            s_contacts = contacts;
        }

        private static void Send(Collider a, Collider b, string phase)
        {
            if (a.isTrigger || b.isTrigger)
            {
                a.gameObject.SendMessage("OnTrigger" + phase, b, SendMessageOptions.DontRequireReceiver);
                b.gameObject.SendMessage("OnTrigger" + phase, a, SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                Vector3 va = a.attachedRigidbody != null ? a.attachedRigidbody.velocity : Vector3.zero;
                Vector3 vb = b.attachedRigidbody != null ? b.attachedRigidbody.velocity : Vector3.zero;
                a.gameObject.SendMessage("OnCollision" + phase, new Collision(b, vb - va), SendMessageOptions.DontRequireReceiver);
                b.gameObject.SendMessage("OnCollision" + phase, new Collision(a, va - vb), SendMessageOptions.DontRequireReceiver);
            }
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (Collider c in Colliders())
            {
                RaycastHit hit;
                if ((layerMask & (1 << c.gameObject.layer)) != 0 && c.Raycast(ray, out hit, distance)
                    && (!found || hit.distance < hitInfo.distance))
                {
                    hitInfo = hit;
                    found = true;
                }
            }
            return found;
        }
    }
}
