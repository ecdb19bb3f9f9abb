/*
 * Moves a GameObject with simple velocity, acceleration and drag driven by unscaled time, and
 * tests its own sphere or circle collider against other registered objects by hand. The object
 * registers with UnscaledPhysicsController in Start and leaves it on destroy or when collision is
 * disabled. Once per step the controller calls CheckCollision with the full object list, then
 * returns Enter, Stay and Exit results through the Send methods as Unity messages. Each check
 * first looks for bounding-box overlap, then casts short rays across its own shape toward the
 * other collider to find a contact point and normal.
 */
using System.Collections.Generic;
using UnityEngine;
public class UnscaledPhysicsObject : MonoBehaviour {

    [SerializeField]
    private Vector3 _velocity;

    [SerializeField]
    private Vector3 _acceleration;

    [SerializeField]
    private float _drag;

    [SerializeField]
    private bool is3D = true;

    [SerializeField]
	public float physicsStep = 0.02f;

    [SerializeField]
    private Vector3 _localVelocity;

    /// <summary>
    /// When true, both collision checks return an empty list.
    /// </summary>
    private bool isKinematic;

    // Use this for initialization
    void Awake () {
        isKinematic = false;
	}

    public List<UnscaledCollision> CheckCollision(List<UnscaledPhysicsObject> allPhysicsObjects)
    {
        // The is3D flag decides which collider type is looked for, and an object without the
        // matching collider reports no contacts.
        if (is3D)
            return CheckCollision3D(allPhysicsObjects);
        else
            return CheckCollision2D(allPhysicsObjects);
       
    }

    public List<UnscaledCollision> CheckCollision2D(List<UnscaledPhysicsObject> allPhysicsObjects)
    {
        List<UnscaledCollision> collisionList = new List<UnscaledCollision>();

        // Only a circle collider looks for contacts here, but objects with other shapes are still
        // tested as targets by others.
        if(collider2D is CircleCollider2D && !isKinematic)
        {
            CircleCollider2D thisCircle = collider2D as CircleCollider2D;

            Vector3 sphereCenter = thisCircle.transform.TransformPoint(thisCircle.center);
            // Only the x scale is used, so the radius assumes uniform scaling: a radius of 0.5
            // with scale 2 gives 1.
            float sphereRadius = thisCircle.radius * transform.lossyScale.x;

            foreach (UnscaledPhysicsObject physicsObj in allPhysicsObjects)
            {
                Collider2D other = physicsObj.collider2D;

                if (other != collider2D)
                {
                    // The broad phase checks for overlapping bounds, or for this object's position
                    // lying inside the other's bounds, which catches full containment.
                    if (thisCircle.bounds.Intersects(other.bounds) || other.bounds.Contains(thisCircle.transform.position))
                    {
                        UnscaledPhysicsObject otherPhysicsObj = other.GetComponent<UnscaledPhysicsObject>();

                        if (otherPhysicsObj != null)
                        {
                            if (other is CircleCollider2D)
                            {
                                // The ray starts on the far side of this circle and spans its
                                // diameter toward the other: with r 0.5 at the origin and the
                                // other at (3,0), it runs from (-0.5,0) to (0.5,0).
                                Vector3 otherForward = other.transform.position - transform.position;
                                otherForward = otherForward.normalized;
                                Ray ray = new Ray(sphereCenter - otherForward * sphereRadius, otherForward);
                                
                                // Coinciding centers normalize to a zero direction, so a contact
                                // at this object's position is reported without casting.
                                if (ray.direction == Vector3.zero)
                                {
                                    collisionList.Add(new UnscaledCollision(transform.position, other.transform.forward, otherPhysicsObj, this));
                                    continue;
                                }                              

                                // The layer mask limits hits to the other's layer, and the loop
                                // keeps only the hit on that exact collider.
                                RaycastHit2D[] hits = Physics2D.RaycastAll(ray.origin, ray.direction, sphereRadius*2, 1 << other.gameObject.layer);
                                foreach (RaycastHit2D hit in hits)
                                {
                                    if (hit.collider == other)
                                    {
                                        collisionList.Add(new UnscaledCollision(hit.point, hit.normal, otherPhysicsObj, this));
                                        break;
                                    }
                                }
                            }
                            else if (other is BoxCollider2D)
                            {
                                // A box is probed in the fixed order right, down, left, up. Each
                                // ray starts one radius behind the center and spans the diameter,
                                // and the loop stops at the first direction that hits the box.
                                Vector3 otherForward = Vector3.right;
                                Ray ray = new Ray(sphereCenter - otherForward * sphereRadius, otherForward);


                                bool hitFound = false;

                                if (ray.direction == Vector3.zero)
                                {
                                    collisionList.Add(new UnscaledCollision(transform.position, other.transform.forward, otherPhysicsObj, this));
                                    continue;
                                }  

                                for (int i = 0; i < 4 && !hitFound; i++)
                                {
                                    RaycastHit2D[] hits = Physics2D.RaycastAll(ray.origin, ray.direction, sphereRadius*2, 1 << other.gameObject.layer);
                                    foreach (RaycastHit2D hit in hits)
                                    {
                                        if (hit.collider == other)
                                        {
                                            collisionList.Add(new UnscaledCollision(hit.point, hit.normal, otherPhysicsObj, this));
                                            hitFound = true;
                                            break;
                                        }
                                    }                                   
                                    // The switch sets the direction for the next pass; after the
                                    // fourth cast (up) no case matches and the loop ends.
                                    switch (i)
                                    {
                                        case 0:
                                            ray.direction = Vector3.down;
                                            break;
                                        case 1:
                                            ray.direction = Vector3.left;
                                            break;
                                        case 2:
                                            ray.direction = Vector3.up;
                                            break;
                                    }
                                    ray.origin = sphereCenter - ray.direction * sphereRadius;
                                }

                                // The bounds overlapped but no ray reached the box, so a contact
                                // at this object's own position with the box's forward vector is
                                // still reported.
                                if (!hitFound)
                                    collisionList.Add(new UnscaledCollision(transform.position, other.transform.forward, otherPhysicsObj, this));
                            }
                            else
                            {
                                // Any other collider shape counts as a contact as soon as the
                                // bounds overlap.
                                collisionList.Add(new UnscaledCollision(transform.position, other.transform.forward, otherPhysicsObj, this));
                            }
                        }
                    }
                }
            }
        }

        return collisionList;
    }

    public List<UnscaledCollision> CheckCollision3D(List<UnscaledPhysicsObject> allPhysicsObjects)
    {
        List<UnscaledCollision> collisionList = new List<UnscaledCollision>();

        // The 3D check has no containment test and ignores shapes other than spheres and boxes.
        if (collider is SphereCollider && !isKinematic)
        {
            SphereCollider thisSphere = collider as SphereCollider;

            Vector3 sphereCenter = thisSphere.transform.TransformPoint(thisSphere.center);
            float sphereRadius = thisSphere.radius * transform.lossyScale.x;

            foreach (UnscaledPhysicsObject physicsObj in allPhysicsObjects)
            {
                Collider other = physicsObj.collider;

                if (other != collider)
                {
                    if (thisSphere.bounds.Intersects(other.bounds))
                    {
                        UnscaledPhysicsObject otherPhysicsObj = other.GetComponent<UnscaledPhysicsObject>();

                        if (otherPhysicsObj != null)
                        {
                            if (other is SphereCollider)
                            {
                                Vector3 otherForward = other.transform.position - transform.position;
                                otherForward = otherForward.normalized;
                                Ray ray = new Ray(sphereCenter - otherForward * sphereRadius, otherForward);



                                RaycastHit hit;

                                // Collider.Raycast tests only the other collider, so no layer mask
                                // is needed; unlike the 2D path, coinciding centers produce no
                                // contact here.
                                if (ray.direction != Vector3.zero && other.Raycast(ray, out   hit, sphereRadius * 2))
                                    collisionList.Add(new UnscaledCollision(hit.point, hit.normal, otherPhysicsObj, this));                                
                            }
                            else if (other is BoxCollider)
                            {
                                // ClosestPointOnBounds works on the box's axis-aligned bounds, and
                                // the ray aims at that point from the opposite side of this
                                // sphere.
                                Vector3 closestPoint = other.ClosestPointOnBounds(sphereCenter);
                                Vector3 otherForward = closestPoint - sphereCenter;
                                otherForward = otherForward.normalized;
                                Ray ray = new Ray(sphereCenter - otherForward * sphereRadius, otherForward);

                                if (ray.direction != Vector3.zero)
                                {
                                    RaycastHit hit;
                                    if (other.Raycast(ray, out   hit, sphereRadius * 2))
                                        collisionList.Add(new UnscaledCollision(hit.point, hit.normal, otherPhysicsObj, this));
                                }
                                else
                                {
                                    // Here the center lies inside the bounds, so the closest point
                                    // equals the center, and the normal is the unnormalized offset
                                    // from the box's position.
                                    collisionList.Add(new UnscaledCollision(closestPoint, (closestPoint - other.transform.position), otherPhysicsObj, this));
                                }
                            }

                        }
                    }
                }
            }
        }

        return collisionList;
    }

    void OnDestroy()
    {
        // Reading instance may search the scene when no controller is cached.
        if (UnscaledPhysicsController.instance != null)
            UnscaledPhysicsController.instance.RemovePhysicsObject(this);
    }

    void OnDrawGizmos()
    {
        if(collider != null && collider is SphereCollider)
        {
            SphereCollider sC = collider as SphereCollider;

            // This matches the scaled radius used by the collision checks.
            float radius = sC.radius * transform.lossyScale.x;

            Gizmos.DrawWireSphere(sC.transform.TransformPoint(sC.center), radius);
        }
    }

    public void SendUnscaledCollisionEnter(UnscaledCollision collision)
    {
        // DontRequireReceiver keeps SendMessage from logging an error when no component on this
        // GameObject handles the message.
        gameObject.SendMessage("OnUnscaledCollisionEnter", collision, SendMessageOptions.DontRequireReceiver);
    }

    public void SendUnscaledCollisionExit(UnscaledCollision collision)
    {
        gameObject.SendMessage("OnUnscaledCollisionExit", collision, SendMessageOptions.DontRequireReceiver);
    }

    public void SendUnscaledCollisionStay(UnscaledCollision collision)
    {
        gameObject.SendMessage("OnUnscaledCollisionStay", collision, SendMessageOptions.DontRequireReceiver);
    }

    public void SetCollisionDisabled(bool value)
    {
        // Disabling removes the object from the controller's list and also makes the checks return
        // nothing. Enabling registers it again unless it compares equal to null.
        if(!value && !this.Equals(null))
            UnscaledPhysicsController.instance.AddPhysicsObject(this);
        else
            UnscaledPhysicsController.instance.RemovePhysicsObject(this);

        isKinematic = value;
    }

    // Use this for initialization
    void Start () {
        // Registration depends on a controller being in the scene; without one the object still
        // moves but never gets contacts.
        if (UnscaledPhysicsController.instance != null)
            UnscaledPhysicsController.instance.AddPhysicsObject(this);
	}

    // Update is called once per frame
    void Update () {
        UpdateUnscaledPhysics();
    }

    void UpdateUnscaledPhysics()
    {

        // Acceleration is applied first, then drag as a proportional slowdown, then the move: with
        // drag 2 and a 0.1 s frame, velocity is scaled by 0.8 before moving.
        _velocity += _acceleration * Time.unscaledDeltaTime;
        _velocity += -_velocity * _drag * Time.unscaledDeltaTime;
        // The object moves in world space every frame; this class applies no collision response
        // itself, only the contact messages.
        transform.position += _velocity * Time.unscaledDeltaTime;
    }

    public bool Is3D
    {
        get
        {
            return is3D;
        }

        set
        {
            is3D = value;
        }
    }

    public Vector3 velocity
    {
        get
        {
            return _velocity;
        }

        set
        {
            _velocity = value;
        }
    }

    public Vector3 acceleration
    {
        get
        {
            return _acceleration;
        }

        set
        {
            _acceleration = value;
        }
    }

    public float drag
    {
        get
        {
            return _drag;
        }

        set
        {
            _drag = value;
        }
    }

    public Vector3 localVelocity
    {
        get
        {
            return _localVelocity;
        }

        set
        {
            _localVelocity = value;
        }
    }
}
