using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The ball's flick. A swipe that starts on the ball kicks it once when the pointer goes up: the
/// swipe's screen direction, with m_depth forward, is turned through the camera, and its speed in
/// screen heights per second times m_force gives the ball's speed, up to m_maxSpeed. Example: a
/// swipe of half the screen height in 0.25 s with m_force 10 kicks at 20. With Power equipped the
/// speed is times its multiplier; with Curve equipped the flight bends with the swipe.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class DraggingPhysics : MonoBehaviour {

    public delegate void KickHandler(DraggingPhysics ball);

    public event KickHandler Kicked;

    [SerializeField]
    private float m_force = 10f;
    [SerializeField]
    private float m_maxSpeed = 30f;
    [SerializeField]
    private float m_depth = 1f;
    [Range(0f, 1f), SerializeField]
    private float m_minimunDrag = 0.05f;
    [SerializeField]
    private float m_curveForce = 40f;
    [SerializeField]
    private float m_curveTime = 1f;

    private bool m_dragEnabled = true;
    private bool m_kicked;
    private DragInfo m_start;
    private List<Vector3> m_points;
    private CurveInstance m_curve;
    private float m_curveElapsed;

    public bool DragEnabled {
        get { return m_dragEnabled; }
        set { m_dragEnabled = value; }
    }

    void OnPointerDown(Vector3 position) {
        RaycastHit hit;
        if (m_dragEnabled && !m_kicked && collider.Raycast(Camera.main.ScreenPointToRay(position), out hit, Mathf.Infinity)) {
            m_start = new DragInfo(position, hit.point, Time.time, 0f);
            m_points = new List<Vector3>();
        }
    }

    void OnPointerMove(Vector3 position) {
        if (m_start != null)
            m_points.Add(position);
    }

    void OnPointerUp(Vector3 position) {
        if (m_start != null && m_dragEnabled && !m_kicked)
            Kick(m_start, new DragInfo(position, transform.position, Time.time, Time.time - m_start.RealTime));
        m_start = null;
    }

    private void Kick(DragInfo start, DragInfo final) {
        Vector3 swipe = (final.ScreenPosition - start.ScreenPosition) / Screen.height;
        if (swipe.magnitude < m_minimunDrag)
            return;

        // A swipe within one frame has no time: it gets the top speed.
        float speed = Mathf.Min(swipe.magnitude / final.ElapsedTime * m_force, m_maxSpeed);
        Market.PowerupTicket power = Equipped(PowerupIds.Power);
        if (power != null)
            speed *= power.Multiplier[0];

        Transform view = Camera.main.transform;
        rigidbody.isKinematic = false;
        rigidbody.velocity = view.TransformDirection(new Vector3(swipe.x, swipe.y, m_depth)).normalized * speed;
        m_kicked = true;

        if (Equipped(PowerupIds.Curve) != null) {
            // The swipe bows one way and turns the other: the ball is pushed away from the bow.
            Vector3 bow = Bow(start.ScreenPosition, final.ScreenPosition) / Screen.height;
            m_curve = new CurveInstance(view.TransformDirection(-bow).normalized, bow, bow.magnitude * m_curveForce, m_curveTime, start, final);
        }

        if (Kicked != null)
            Kicked(this);
    }

    /// <summary>
    /// The swipe point farthest from the straight line between its ends, as an offset from it.
    /// </summary>
    private Vector3 Bow(Vector3 start, Vector3 end) {
        Vector3 line = (end - start).normalized;
        Vector3 bow = Vector3.zero;
        foreach (Vector3 point in m_points) {
            Vector3 offset = point - start;
            offset -= line * Vector3.Dot(offset, line);
            if (offset.magnitude > bow.magnitude)
                bow = offset;
        }
        return bow;
    }

    private static Market.PowerupTicket Equipped(PowerupIds id) {
        Market.PowerupTicket ticket = Market.Store.GetInstance().FindPowerup(id);
        if (ticket != null && Market.Store.GetInstance().IsEquipped(ticket))
            return ticket;
        return null;
    }

    void FixedUpdate() {
        if (m_curve != null && m_curveElapsed < m_curve.Time && !rigidbody.isKinematic) {
            rigidbody.AddForce(m_curve.Direction * m_curve.Intensity);
            m_curveElapsed += Time.fixedDeltaTime;
        }
    }
}
