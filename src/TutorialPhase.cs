/*
 * Steps a tutorial through hints. KickStart shows the first animation. When the tutorial ball
 * enters this trigger, every moving rigidbody is frozen and the second animation is shown. A touch
 * that moves at least m_minimunDrag of the screen from where it began counts as a drag. A drag
 * resumes physics with the saved velocities and removes the hint. If the second hint was showing,
 * it also restarts the kick on the TutorialM after two seconds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TutorialPhase : MonoBehaviour
{
	public GameObject m_animationFirst;

	public GameObject m_animationSecond;

	private GameObject m_animationInstance;

	[Range(0f, 1f), SerializeField]
	private float m_minimunDrag;

	private List<Rigidbody> m_bodies;

	private List<Vector3> m_velocities;

	private Dictionary<int, Vector2> m_initialTouch;

	private bool m_paused;

	private void Drag()
	{
		this.ResumePhysics();
		if (this.m_animationInstance != null)
		{
			// Instantiate adds a (Clone) suffix to names, and that suffix is how the second hint
			// is told apart.
			if (this.m_animationInstance.name == this.m_animationSecond.name + "(Clone)")
			{
				base.Invoke("Restart", 2f);
			}
			UnityEngine.Object.Destroy(this.m_animationInstance);
			this.m_animationInstance = null;
		}
	}

	public void KickStart()
	{
		if (this.m_animationInstance != null)
		{
			UnityEngine.Object.Destroy(this.m_animationInstance);
		}
		this.m_animationInstance = (UnityEngine.Object.Instantiate(this.m_animationFirst) as GameObject);
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.transform.name == "[000009]Tutorial Ball(Clone)")
		{
			this.PausePhysics();
			if (this.m_animationInstance != null)
			{
				UnityEngine.Object.Destroy(this.m_animationInstance);
			}
			this.m_animationInstance = (UnityEngine.Object.Instantiate(this.m_animationSecond) as GameObject);
			// Renaming the ball stops this trigger from matching it on later entries.
			other.transform.name = "[000009]Tutorial Ball(Clone)2";
		}
	}

	private void PausePhysics()
	{
		Rigidbody[] bodies = UnityEngine.Object.FindObjectsOfType<Rigidbody>();
		for (int i = 0; i < bodies.Length; i++)
		{
			Rigidbody body = bodies[i];
			// Only non-kinematic bodies are frozen and recorded, so bodies that were already
			// kinematic stay so after resuming.
			if (!body.isKinematic)
			{
				body.isKinematic = true;
				// The two lists stay index-aligned so each body gets its own velocity back.
				this.m_bodies.Add(body);
				this.m_velocities.Add(body.velocity);
			}
		}
		this.m_paused = true;
	}

	private void Restart()
	{
		TutorialM tutorial = UnityEngine.Object.FindObjectOfType<TutorialM>();
		if (tutorial != null)
		{
			tutorial.RestartKick();
		}
	}

	private void ResumePhysics()
	{
		if (this.m_paused)
		{
			for (int i = 0; i < this.m_bodies.Count; i++)
			{
				// Bodies destroyed while paused are skipped.
				if (this.m_bodies[i] != null)
				{
					this.m_bodies[i].isKinematic = false;
					this.m_bodies[i].velocity = this.m_velocities[i];
				}
			}
			this.m_bodies.Clear();
			this.m_velocities.Clear();
			this.m_paused = false;
		}
	}

	private void Start()
	{
		this.m_initialTouch = new Dictionary<int, Vector2>();
		this.m_bodies = new List<Rigidbody>();
		this.m_velocities = new List<Vector3>();
		this.m_paused = false;
	}

	private void Update()
	{
		Touch[] touches = Input.touches;
		for (int i = 0; i < touches.Length; i++)
		{
			Touch touch = touches[i];
			Vector2 position = touch.position;
			// Positions are normalised to 0..1 of the screen, so m_minimunDrag is a fraction of
			// the screen; 0.1 on a 1000 px wide screen is 100 px horizontally.
			position.x /= (float)Screen.width;
			position.y /= (float)Screen.height;
			if (touch.phase == TouchPhase.Began)
			{
				if (this.m_initialTouch.ContainsKey(touch.fingerId))
				{
					this.m_initialTouch[touch.fingerId] = position;
				}
				else
				{
					this.m_initialTouch.Add(touch.fingerId, position);
				}
			}
			else if (touch.phase == TouchPhase.Ended)
			{
				this.m_initialTouch.Remove(touch.fingerId);
			}
			if (touch.phase == TouchPhase.Moved)
			{
				if (this.m_initialTouch.ContainsKey(touch.fingerId))
				{
					if ((position - this.m_initialTouch[touch.fingerId]).magnitude >= this.m_minimunDrag)
					{
						this.Drag();
						// Dropping the start point means one long swipe triggers Drag only once
						// until the finger lifts and touches again.
						this.m_initialTouch.Remove(touch.fingerId);
					}
				}
			}
		}
	}
}
