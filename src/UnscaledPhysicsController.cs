/*
 * Runs a collision pass over registered UnscaledPhysicsObject instances at a fixed interval of
 * unscaled time, so it keeps running when Time.timeScale changes. Objects add and remove
 * themselves through AddPhysicsObject and RemovePhysicsObject, and Update does nothing until Init
 * has been called. On each step every object reports its own contacts. The controller compares
 * them with the previous step's set and sends Enter, Stay or Exit messages through each
 * collision's thisObject. Bubbles found outside the camera bounds are also pushed back toward
 * their local origin.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnscaledPhysicsController : MonoBehaviour {

    private static UnscaledPhysicsController _instance;
    
    private List<UnscaledPhysicsObject> _physicsObjects;
    private float _elapsedTime;
    /// <summary>
    /// Contacts from the previous step, which decide the messages sent on the next one; this stays
    /// null until Init runs.
    /// </summary>
    private List<UnscaledCollision> _collisions;

    [SerializeField]
    private float _timeStep;

    /// <summary>
    /// This must be assigned through cameraBounds before stepping, because a default Bounds has
    /// zero size and almost every object would count as outside.
    /// </summary>
    private Bounds _cameraBounds;

    private bool _initialized;

    // Use this for initialization
    public void Init()
    {
        _elapsedTime = 0;
        _collisions = new List<UnscaledCollision>();

        _initialized = true;
    }
	
	// Update is called once per frame
	void Update () {
        if (_initialized)
        {
            _elapsedTime += Time.unscaledDeltaTime;

            // The timer is reset to zero rather than reduced by the step, so leftover time is
            // dropped: with a 0.05 step and 0.03 frames, a step fires on the second frame (0.06)
            // and the extra 0.01 is lost.
            if (_elapsedTime >= _timeStep)
            {
                _elapsedTime = 0;
                List<UnscaledCollision> currentCollisions = new List<UnscaledCollision>();

                foreach (UnscaledPhysicsObject physicsObject in physicsObjects)
                {
                    if (physicsObject == null)
                        continue;

                    bool inCameraBounds = false;

                    if (physicsObject.Is3D)
                        inCameraBounds = _cameraBounds.Contains(physicsObject.transform.position);
                    else
                        inCameraBounds = _cameraBounds.Contains(physicsObject.transform.position);

                    // Each object tests itself against the whole list, so a touching pair can
                    // appear twice, once from each side, and each side receives its own messages.
                    List<UnscaledCollision> collisions = physicsObject.CheckCollision(physicsObjects);

                    if (collisions.Count > 0)
                    {
                        foreach (UnscaledCollision collision in collisions)
                        {
                            currentCollisions.Add(collision);
                        }
                    }

                    if (!inCameraBounds)
                    {
                        // Only objects with a BubbleController are pulled back; other objects
                        // outside the bounds are left alone.
                        BubbleController bubble = physicsObject.GetComponent<BubbleController>();
                        if (bubble == null)
                            continue;
                        // The pull points opposite the local position and is scaled by this
                        // controller's x scale, and it is added on every step the bubble stays
                        // outside: with local position (10,0,0) and scale 1, velocity gains
                        // (-2,0,0) per step.
                        bubble._velocity += -physicsObject.transform.localPosition * 0.2f * transform.lossyScale.x;
                    }
                }

                // Contains uses the collision type's default equality, so how UnscaledCollision
                // compares decides whether a contact counts as new, missing or ongoing.
                List<UnscaledCollision> newCollisions = currentCollisions.FindAll(col => !_collisions.Contains(col));
                List<UnscaledCollision> missingCollisions = _collisions.FindAll(col => !currentCollisions.Contains(col));
                List<UnscaledCollision> constantCollisions = _collisions.FindAll(col => currentCollisions.Contains(col));

                if (newCollisions != null)
                {
                    foreach (UnscaledCollision collision in newCollisions)
                    {
                        if (collision.thisObject != null)
                            collision.thisObject.SendUnscaledCollisionEnter(collision);
                    }
                }

                if (missingCollisions != null)
                {
                    foreach (UnscaledCollision collision in missingCollisions)
                    {
                        if (collision.thisObject != null)
                            collision.thisObject.SendUnscaledCollisionExit(collision);
                    }
                }

                if (constantCollisions != null && constantCollisions.Count > 0)
                {
                    foreach (UnscaledCollision collision in constantCollisions)
                    {
                        if (collision.thisObject != null)
                            collision.thisObject.SendUnscaledCollisionStay(collision);
                    }
                }

                // The stored set becomes the ongoing contacts plus the new ones, and the earlier
                // instances are kept for ongoing contacts.
                constantCollisions.AddRange(newCollisions);

                _collisions = constantCollisions;

            }
        }
	}

    public void AddPhysicsObject(UnscaledPhysicsObject toAdd)
    {
        if (!physicsObjects.Contains(toAdd))
            physicsObjects.Add(toAdd);
    }

    public void RemovePhysicsObject(UnscaledPhysicsObject toRemove)
    {
        physicsObjects.Remove(toRemove);
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireCube(_cameraBounds.center, _cameraBounds.size);
    }

    public Bounds cameraBounds
    {
        get
        {
            return _cameraBounds;
        }

        set
        {
            _cameraBounds = value;
        }
    }

    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <value>The instance.</value>
    public static UnscaledPhysicsController instance
    {
        get
        {
            if (_instance == null)
                _instance = FindObjectOfType<UnscaledPhysicsController>();
            return _instance;
        }
    }

    private List<UnscaledPhysicsObject> physicsObjects
    {
        get
        {
            // The list is created on demand so objects can register from their Start before Init
            // has run.
            if (_physicsObjects == null)
                _physicsObjects = new List<UnscaledPhysicsObject>();
            return _physicsObjects;
        }
    }

}
