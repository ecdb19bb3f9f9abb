/*
 * Positions and animates a camera relative to game objects. Look and LookMotion place this
 * object's transform behind one object so it faces another. BeginLook and StopLook set or clear a
 * target that Update turns toward every frame. KickMotion and StopMotion instead tween Camera.main
 * through iTween, so they act on the main camera whether or not it carries this component.
 * Subscribers to IntroFinished are notified through IntroFinishedEVT.
 */
using UnityEngine;
using System;

public class CameraMotion : MonoBehaviour {
	
	// FIELDs
	
	public float m_cameraDistance;
	/// <summary>
	/// Added to the source object's height, and it replaces the y of the computed position rather
	/// than being added along the view direction.
	/// </summary>
	public float m_cameraHeight;
	/// <summary>
	/// Read in the main camera's local space through TransformDirection, then added to its forward
	/// vector.
	/// </summary>
	public Vector3 m_cameraKickDirection;
	/// <summary>
	/// Range limits the inspector slider to 0..1; the value scales both the travel length and the
	/// tween time.
	/// </summary>
	[Range(0.0f, 1.0f)]
	public float m_cameraKickZoom;
	
	protected Animator m_animator;
	protected int m_animLayer;
	protected int m_animIntro;
	protected GameObject m_target;
	
	// METHODS
	
	// EVENTS
	public delegate void IntroFinishedHandler();
	
	public event IntroFinishedHandler IntroFinished;
	
	public void BeginLook(GameObject target)
	{
		m_target = target;
	}
	
	/// <summary>
	/// Raising an event that has no subscribers would throw, hence the null check.
	/// </summary>
	protected void IntroFinishedEVT()
	{
		if( IntroFinished != null)
		{
			IntroFinished();
		}
	}
	
	public void IntroMotion()
	{
		
	}
	
	/// <summary>
	/// Moves the camera along forward plus the kick offset; that sum is not normalised, so a
	/// nonzero offset lengthens the move. With a target 10 units away and a zoom of 0.5, the scale
	/// and the tween time are both 5 (units and seconds). A zoom of 0 gives no movement and a
	/// zero-length tween.
	/// </summary>
	public void KickMotion(GameObject target)
	{
		Vector3 targetDirection = target.transform.position - Camera.main.transform.position;
		float distance = targetDirection.magnitude;
		
		Vector3 destination = Camera.main.transform.position + (Camera.main.transform.forward + Camera.main.transform.TransformDirection(m_cameraKickDirection)) * (distance * m_cameraKickZoom);
		
		iTween.MoveTo(Camera.main.gameObject, iTween.Hash("position", destination, "time", distance * m_cameraKickZoom, "easetype", iTween.EaseType.easeOutExpo));
	}
	
	/// <summary>
	/// Places the camera m_cameraDistance back from `from`, on the side away from target, at from's
	/// height plus m_cameraHeight. For example, from at the origin, target at (10,0,0), distance 5
	/// and height 2 give (-5,2,0). If both objects share a position the normalised direction is
	/// zero, so only the height offset applies.
	/// </summary>
	public void Look(GameObject from, GameObject target)
	{
		if( from != null && target != null)
		{
			// look at target
			Vector3 direction = target.transform.position - from.transform.position;
			Vector3 directionN = direction.normalized;
			Vector3 position = from.transform.position + -(directionN) * m_cameraDistance;
			position.y = from.transform.position.y + m_cameraHeight;
		
			transform.position = position;
			transform.LookAt(target.transform);
		}
	}
	
	/// <summary>
	/// Computes the same pose as Look and applies it at once, with no interpolation.
	/// </summary>
	public void LookMotion(GameObject from, GameObject target)
	{
		if( from != null && target != null)
		{
			// look at target
			Vector3 direction = target.transform.position - from.transform.position;
			Vector3 directionN = direction.normalized;
			Vector3 position = from.transform.position + -(directionN) * m_cameraDistance;
			position.y = from.transform.position.y + m_cameraHeight;

			transform.position = position;
			transform.LookAt(target.transform);
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		// get anim
		m_animator = GetComponent<Animator>();
		m_animLayer = Animator.StringToHash("Base Layer");
		m_animIntro = Animator.StringToHash("Camera Intro");
	}
	
	public void StopLook()
	{
		m_target = null;
	}
	
	/// <summary>
	/// Cancels any iTween animation on the main camera, including a KickMotion that is still
	/// running.
	/// </summary>
	public void StopMotion()
	{
		iTween.Stop(Camera.main.gameObject);
	}
	
	// Update is called once per frame
	void Update ()
	{
        // look at target, if any
        if (m_target != null)
        {
            // Only turns the transform and never moves it, so the position set by Look is kept.
            transform.LookAt(m_target.transform);
        }
	}

}
