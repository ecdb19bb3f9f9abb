/*
 * Records a contact between two UnscaledPhysicsObjects using unscaled time, so collisionTime keeps
 * counting while Time.timeScale is zero. Equality and hash depend only on the ordered pair of
 * objects, so repeated contacts between the same pair compare equal.
 */
using System;
using UnityEngine;

public class UnscaledCollision
{
	private float initialCollitionTime;

	public readonly Vector3 point;

	public readonly Vector3 normal;

	public readonly UnscaledPhysicsObject otherObject;

	public readonly UnscaledPhysicsObject thisObject;

	public readonly Vector3 relativeVelocity;

	public float collisionTime
	{
		get
		{
			return Time.unscaledTime - this.initialCollitionTime;
		}
	}

	public UnscaledCollision(Vector3 point, Vector3 normal, UnscaledPhysicsObject otherObject, UnscaledPhysicsObject thisObject)
	{
		this.point = point;
		this.normal = normal;
		this.otherObject = otherObject;
		this.thisObject = thisObject;
		// Velocity of the other object as seen from this one.
		this.relativeVelocity = otherObject.velocity - thisObject.velocity;
		this.initialCollitionTime = Time.unscaledTime;
	}

	public override bool Equals(object obj)
	{
		if (obj == null)
		{
			return false;
		}
		UnscaledCollision unscaledCollision = obj as UnscaledCollision;
		return !(unscaledCollision == null) && this.Equals(unscaledCollision);
	}

	public bool Equals(UnscaledCollision otherCollision)
	{
		return otherCollision != null && otherCollision.otherObject.Equals(this.otherObject) && otherCollision.thisObject.Equals(this.thisObject);
	}

	public override int GetHashCode()
	{
		// The pair is ordered: swapping the two objects gives a different hash and, through
		// Equals, a different collision.
		return this.otherObject.GetHashCode() * 37 + this.thisObject.GetHashCode() * 31;
	}
}
