/*
 * Drives goalkeeper and wall players from a ball's approach. On each physics step, while Ball is
 * set and BallDetection is on, it records the player-to-ball distance in a rolling window of the
 * last MAX_DISTANCES values. It then calls BallDetected on the step the ball first enters m_range
 * and BallInRange on later steps inside it. BallInRange dispatches on m_tacticalPosition:
 * goalkeepers choose a dive animation from where a ray along the ball's velocity lands, and wall
 * players jump when the ball will reach them within m_reaction seconds. The Start, Update and
 * FixedUpdate callbacks forward to virtual Player* methods, so subclasses extend behaviour by
 * overriding them. PlayerStart must run first, because it fills the animator hashes that Play and
 * the state checks use.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(Animator))]
public class Player : MonoBehaviour
{
    /// <summary>
    /// Size of the distance window. Only the last two entries are read when deciding detection.
    /// </summary>
    private const int MAX_DISTANCES = 10;

    #region Animator Properties

    /// <summary>
    /// Hashes of Animator state names. The "Base Layer." full paths are passed to Play, while
    /// m_animWall and m_animIntercept are compared with state tag hashes in IsWalling and
    /// IsIntercepting.
    /// </summary>
    protected int m_animIdle;
    protected int m_animIdle_01;
    protected int m_animIdle_Wall_01;
    protected int m_animWall;
    protected int m_animWallU;
    protected int m_animInterceptU;
    protected int m_animInterceptD;
    protected int m_animInterceptRM;
    protected int m_animInterceptRML;
    protected int m_animInterceptRU;
    protected int m_animInterceptRUL;
    protected int m_animInterceptRD;
    protected int m_animInterceptLM;
    protected int m_animInterceptLML;
    protected int m_animInterceptLU;
    protected int m_animInterceptLUL;
    protected int m_animInterceptLD;
    protected int m_animInterceptLDL;

    protected int m_animIntercept;

#endregion

    public PlayerPosition m_tacticalPosition;
    /// <summary>
    /// Detection radius in world units. It is also the maximum length of the contact-point raycast.
    /// </summary>
    [Range(0.0f, 100.0f)]   public float m_range;
    /// <summary>
    /// A goalkeeper compares it against the z gap to the ball, while a wall player compares it
    /// against the predicted seconds to contact.
    /// </summary>
    [Range(0.0f, 10.0f)]    public float m_reaction;
    /// <summary>
    /// Bounds for the random animator speed given to wall players in Wall.
    /// </summary>
    [Range(0.25f, 1.0f)]    public float m_minSpeed = 0.5f;
    [Range(0.25f, 1.0f)]    public float m_maxSpeed = 1.0f;
    /// <summary>
    /// Only wall players with this set will jump in WallBallInRange.
    /// </summary>
    public bool             m_jump;

    public ColliderEvents[] m_colliders;

    /// <summary>
    /// Thresholds compared against the x and y of the goalkeeper's ray hit point to choose a dive
    /// animation.
    /// </summary>
    [Range(0.0f, 10f)]  public float m_distanceForShortJump;
    [Range(0.0f, 10f)]  public float m_distanceForMiddleJump;
    [Range(0.0f, 10f)]  public float m_distanceForLongJump;
    [Range(0.0f, 10f)]  public float m_distanceForUpJump;
    public GUIText m_devDistanceTXT;
    public GUIText m_devReactionTXT;


    protected Rigidbody m_ball;
    protected bool m_detection;
    protected List<float> m_distances;

    /// <summary>
    /// Set after a player acts. Within this class it is cleared only in PlayerStart, so a wall
    /// player jumps at most once until it is reset.
    /// </summary>
    protected bool m_actionOccured;
    protected Animator m_animator;

    private void Start()
    {
        PlayerStart();
    }

    private void Update()
    {
        PlayerUpdate();
    }

    private void FixedUpdate()
    {
        PlayerFixedUpdate();
    }

    protected virtual void PlayerUpdate() { }
    protected virtual void PlayerStart()
    {
        m_distances = new List<float>(MAX_DISTANCES);
        m_detection = false;
        m_actionOccured = false;

        m_animator = GetComponent<Animator>();

        m_animIdle = Animator.StringToHash("Idle");
        m_animIdle_01 = Animator.StringToHash("Base Layer.Idle");
        m_animIdle_Wall_01 = Animator.StringToHash("Base Layer.Idle Wall");
        m_animWall = Animator.StringToHash("Wall");
        m_animWallU = Animator.StringToHash("Base Layer.Wall Up");
        m_animInterceptLD = Animator.StringToHash("Base Layer.Intercept Left Down");
        m_animInterceptLDL = Animator.StringToHash("Base Layer.Intercept Left Down Long");
        m_animInterceptLM = Animator.StringToHash("Base Layer.Intercept Left Middle");
        m_animInterceptLML = Animator.StringToHash("Base Layer.Intercept Left Middle Long");
        m_animInterceptLU = Animator.StringToHash("Base Layer.Intercept Left Up");
        m_animInterceptLUL = Animator.StringToHash("Base Layer.Intercept Left Up Long");
        m_animInterceptRD = Animator.StringToHash("Base Layer.Intercept Right Down");
        m_animInterceptRM = Animator.StringToHash("Base Layer.Intercept Right Middle");
        m_animInterceptRML = Animator.StringToHash("Base Layer.Intercept Right Middle Long");
        m_animInterceptRU = Animator.StringToHash("Base Layer.Intercept Right Up");
        m_animInterceptRUL = Animator.StringToHash("Base Layer.Intercept Right Up Long");
        m_animInterceptU = Animator.StringToHash("Base Layer.Intercept Up");
        m_animInterceptD = Animator.StringToHash("Base Layer.Intercept Down");


        m_animIntercept = Animator.StringToHash("Intercept");


        // Wall players start in the wall idle pose at a random animator speed.
        if(m_tacticalPosition == PlayerPosition.Wall)
        {
            Wall();
        }

        // Hits on any child collider reach CollisionEnter, which plays the hit sound.
        foreach(ColliderEvents e in m_colliders)
        {
            e.CollisionEnter += CollisionEnter;
        }
    }

    protected virtual void PlayerFixedUpdate()
    {
        // When the ball is missing or detection is off, nothing is recorded and the window keeps
        // its old values.
        if(m_ball != null && m_detection)
        {
            Vector3 direction = m_ball.transform.position - transform.position;
            float distance = direction.magnitude;

            // Drops the oldest entries so the count is at most MAX_DISTANCES after the Add. For
            // example, with 10 entries one is removed and the new one appended.
            while(m_distances.Count >= MAX_DISTANCES &&
                  m_distances.Count > 0)
            {
                m_distances.RemoveAt(0);
            }
            m_distances.Add(distance);


            // This needs two samples. With m_range 10, a previous distance of 12 and a current one
            // of 8 calls BallDetected. A previous 9 and current 8 calls BallInRange. The crossing
            // step calls only BallDetected.
            if(m_distances.Count > 1 &&
               m_distances[m_distances.Count - 1] <= m_range)
            {
                if(m_distances[m_distances.Count - 2] > m_range)
                {
                    BallDetected(m_ball, m_distances[m_distances.Count - 1]);
                }
                else
                {
                    BallInRange(m_ball, m_distances[m_distances.Count - 1]);
                }
            }
        }
    }

    // Debug
    public UnityEngine.Animator AnimatorController
    {
        get
        {
            return m_animator;
        }
    }
   

    public Rigidbody Ball
    {
        get
        {
            return m_ball;
        }
        set
        {
            m_ball = value;
        }
    }

    public bool BallDetection
    {
        get
        {
            return m_detection;
        }
        set
        {
            m_detection = value;
        }
    }

    /// <summary>
    /// Empty hook for subclasses, called once each time the ball crosses into range.
    /// </summary>
    protected virtual void BallDetected(Rigidbody ball, float distance)
    {

    }

    /// <summary>
    /// Positions other than GoalKeeper and Wall do nothing here.
    /// </summary>
    protected virtual void BallInRange(Rigidbody ball, float distance)
    {
        if(m_tacticalPosition == PlayerPosition.GoalKeeper)
        {
            GKBallInRange(ball, distance);
        }
        else if(m_tacticalPosition == PlayerPosition.Wall)
        {
            WallBallInRange(ball, distance);
        }

    }

    /// <summary>
    /// Goalkeeper reaction, called every in-range physics step while the ball keeps approaching.
    /// </summary>
    protected virtual void GKBallInRange(Rigidbody ball, float distance)
    {
        Vector3 point = CalculateContactPoint(ball);
        float seconds = CalculateTime(ball, point);

        Vector3 direction = point - transform.position;
        float gkDistance = direction.magnitude;

        // Here seconds times the ball's speed gives the ball-to-contact distance, which is divided
        // by the keeper's distance to the contact point. For example, 2 s at 5 units/s is 10, and
        // 10 / 4 gives 2.5. The value only feeds the debug text.
        float moveTime = (seconds * ball.rigidbody.velocity.magnitude) / gkDistance;

        // Debug
        if(m_devReactionTXT != null)
        {
            m_devReactionTXT.text = "Reaction " + moveTime.ToString();
        }

        // Nothing new is chosen while the current state carries the Intercept tag.
        if(!IsIntercepting())
        {

            // The variable is reused to hold the z gap between keeper and ball, which is what
            // m_reaction is compared with below.
            gkDistance = transform.position.z - ball.transform.position.z;

            RaycastHit hit;
            // This ray has no length or layer limit, unlike CalculateContactPoint. On a miss, the
            // ball's own position stands in as the aim point.
            Ray ray = new Ray(ball.transform.position, ball.velocity);
            if(Physics.Raycast(ray, out hit))
            {
                direction = hit.point;
            }
            else
            {
                direction = ball.transform.position;
            }
            Debug.DrawLine(ray.origin, direction, new Color(0.0f, 1.0f, 0.0f, 1.0f));

            if(gkDistance <= m_reaction)
            {
                bool IR_U_L  = AnimatorController.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Intercept Right Up Long");
                bool IR_M_L  = AnimatorController.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Intercept Right Middle Long");
                bool IR_U_S  = AnimatorController.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Intercept Right Up");
                bool IR_M_S  = AnimatorController.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Intercept Right Middle");

                bool IL_U_L  = AnimatorController.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Intercept Left Up Long");
                bool IL_M_L  = AnimatorController.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Intercept Left Middle Long");
                bool IL_D_L  = AnimatorController.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Intercept Left Down Long");
                bool IL_U_S  = AnimatorController.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Intercept Left Up");
                bool IL_M_S  = AnimatorController.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Intercept Left Middle");
                bool IL_D_S  = AnimatorController.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Intercept Left Up");
                bool I_D     = AnimatorController.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Intercept Left Down");

                // A dive already in progress on the base layer also ends the call early, before
                // m_actionOccured is set.
                if(IR_U_L ||
                   IR_M_L ||
                   IR_U_S ||
                   IR_M_S ||
                   IL_U_L ||
                   IL_M_L ||
                   IL_D_L ||
                   IL_U_S ||
                   IL_M_S ||
                   IL_D_S ||
                   I_D)
                {
                    return;
                }

                // A negative hit x plays Right animations and a positive x plays Left ones. The
                // size of x is checked against the long and then the short threshold, then y picks
                // up, middle or down. For example, x = -3 with long 2.5, and y = 1.8 with up 1.5,
                // plays Intercept Right Up Long.
                if(direction.x < 0.0f)
                {
                    if(Mathf.Abs(direction.x) >= m_distanceForLongJump)
                    {
                        if(direction.y >= m_distanceForUpJump)
                        {
                            AnimatorController.Play(m_animInterceptRUL);
                        }
                        else if(direction.y <= m_distanceForMiddleJump)
                        {
                            AnimatorController.Play(m_animInterceptRML);
                        }
                        else
                        {
                            AnimatorController.Play(m_animInterceptRML);
                        }
                    }
                    else if(Mathf.Abs(direction.x) >= m_distanceForShortJump)
                    {
                        if(direction.y >= m_distanceForUpJump)
                        {
                            AnimatorController.Play(m_animInterceptRU);
                        }
                        else if(direction.y >= m_distanceForMiddleJump)
                        {
                            AnimatorController.Play(m_animInterceptRM);
                        }
                        else
                        {
                            AnimatorController.Play(m_animInterceptRD);
                        }
                    }
                    else
                    {
                        if(direction.y >= m_distanceForUpJump)
                        {
                            AnimatorController.Play(m_animInterceptU);
                        }
                        else
                        {
                            AnimatorController.Play(m_animInterceptD);
                        }
                    }
                }
                else if(direction.x > 0.0f)
                {
                    if(direction.x >= m_distanceForLongJump)
                    {
                        if(direction.y >= m_distanceForUpJump)
                        {
                            AnimatorController.Play(m_animInterceptLUL);
                        }
                        else if(direction.y >= m_distanceForMiddleJump)
                        {
                            AnimatorController.Play(m_animInterceptLML);
                        }
                        else
                        {
                            AnimatorController.Play(m_animInterceptLDL);
                        }
                    }
                    else if(direction.x >= m_distanceForShortJump)
                    {
                        if(direction.y >= m_distanceForUpJump)
                        {
                            AnimatorController.Play(m_animInterceptLU);
                        }
                        else if(direction.y >= m_distanceForMiddleJump)
                        {
                            AnimatorController.Play(m_animInterceptLM);
                        }
                        else
                        {
                            AnimatorController.Play(m_animInterceptLD);
                        }
                    }
                    else
                    {
                        if(direction.y >= m_distanceForUpJump)
                        {
                            AnimatorController.Play(m_animInterceptU);
                        }
                        else
                        {
                            AnimatorController.Play(m_animInterceptD);
                        }
                    }
                }
                else
                {
                    if(direction.y >= m_distanceForUpJump)
                    {
                        Debug.Log("【Player】不可能的跳防,多余的if条件");
                        AnimatorController.Play(m_animInterceptU);
                    }
                    else
                    {
                        Debug.Log("【Player】不可能的蹲防,多余的if条件");
                        AnimatorController.Play(m_animInterceptD);
                    }

                }
            }
            // Set whenever the call gets past the intercept checks, even when the z gap was too
            // large to play anything.
            m_actionOccured = true;


            #region DEBUG
            if(m_devDistanceTXT != null)
            {
                m_devDistanceTXT.text = "Distance " + direction.ToString();
            }
            #endregion

        }
    }

    /// <summary>
    /// Public so other objects can put the player back into the wall idle pose.
    /// </summary>
    public virtual void Wall()
    {
        // Each wall player gets its own random speed between m_minSpeed and m_maxSpeed, so members
        // of one wall animate out of step.
        AnimatorController.speed = Random.Range(m_minSpeed, m_maxSpeed);
        AnimatorController.Play(m_animIdle_Wall_01);
    }

    /// <summary>
    /// The jump needs the contact to be m_reaction seconds or less away, no Wall-tagged state
    /// playing, no earlier action, and m_jump set.
    /// </summary>
    protected virtual void WallBallInRange(Rigidbody ball, float distance)
    {
        Vector3 point = CalculateContactPoint(ball);
        float seconds = CalculateTime(ball, point);

        if(seconds <= m_reaction &&
           !IsWalling() &&
           !m_actionOccured &&
            m_jump)
        {
            AnimatorController.Play(m_animWallU);
            m_actionOccured = true;
        }
    }

    /// <summary>
    /// Casts along the ball's velocity for up to m_range, against layer 10 only (the mask 1
    /// &lt;&lt; 10 selects that single layer). On a miss it returns Vector3.zero.
    /// </summary>
    protected Vector3 CalculateContactPoint(Rigidbody ball)
    {
        RaycastHit hit;
        Vector3 direction   = ball.velocity.normalized;
        Vector3 target      = Vector3.zero;
        Ray ray             = new Ray(ball.transform.position, direction);
        int layerMask       = 1 << 10;
        if(Physics.Raycast(ray, out hit, m_range, layerMask))
        {
            target = hit.point;
        }

        if(m_devDistanceTXT != null)
        {
            // Debug rays are drawn only when the distance text is assigned: the cast path, and a
            // red marker at the contact point.
            Debug.DrawLine(ray.origin, ray.origin + (ray.direction * m_range));
            Debug.DrawLine(target, target + Vector3.up, Color.red);
        }
        return target;
    }

    /// <summary>
    /// Time is the straight-line distance divided by the ball's speed. For example, 6 units at 12
    /// units/s gives 0.5 s.
    /// </summary>
    protected float CalculateTime(Rigidbody ball,
                                Vector3 target)
    {
        Vector3 difference = target - ball.transform.position;
        float distance = difference.magnitude;
        float speed = ball.velocity.magnitude;
        return distance / speed;
    }

    private void CollisionEnter(Collision collision)
    {
        if(collision.collider.CompareTag("Ball"))
        {
            audio.Play();
        }
    }


    public PlayerPosition TacticalPosition
    {
        get
        {
            return m_tacticalPosition;
        }
    }

    /// <summary>
    /// Both checks look at layer 0's current state tag, not its name.
    /// </summary>
    public bool IsIntercepting()
    {
        return AnimatorController.GetCurrentAnimatorStateInfo(0).tagHash == m_animIntercept;
    }

    public virtual bool IsWalling()
    {
        return AnimatorController.GetCurrentAnimatorStateInfo(0).tagHash == m_animWall;
    }
}
