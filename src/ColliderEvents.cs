/*
 * Re-publishes Unity's collision and trigger messages for this object as C# events, so other
 * scripts can react without being attached to the collider. RequireComponent guarantees a collider
 * exists for Unity to send those messages to.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class ColliderEvents : MonoBehaviour
{
	// EVENTS
	public delegate void CollisionHandler(Collision collision);
    /// <summary>
    /// Trigger handlers receive this object's own collider first, so one subscriber watching
    /// several objects can tell which one fired.
    /// </summary>
    public delegate void TriggerHandler(Collider me, Collider other);
	
	public event CollisionHandler CollisionEnter;
	public event CollisionHandler CollisionExit;
	public event CollisionHandler CollisionStay;
	
	public event TriggerHandler TriggerEnter;
	public event TriggerHandler TriggerExit;
	public event TriggerHandler TriggerStay;
	
	void OnCollisionEnter(Collision collision)
	{
		// Each handler checks for subscribers first, because invoking an event that has none
		// throws.
		if (CollisionEnter != null)
		{
			CollisionEnter(collision);
		}
	}
	
	void OnCollisionExit(Collision collision)
	{
		if (CollisionExit != null)
		{
			CollisionExit(collision);
		}
	}
	
	void OnCollisionStay(Collision collision)
	{
		if (CollisionStay != null)
		{
			CollisionStay(collision);	
		}
	}
		
	void OnTriggerEnter(Collider other)
	{
		if (TriggerEnter != null)
		{
			TriggerEnter(collider, other);
		}
	}

    void OnTriggerExit(Collider other)
    {
        if (TriggerExit != null)
        {
            TriggerExit(collider, other);
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (TriggerStay != null)
        {
            TriggerStay(collider, other);
        }
    }

}
