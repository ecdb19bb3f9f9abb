/*
 * Tutorial game mode. After a goal it shows the win prompt at one second, then at five seconds
 * marks the tutorial complete and loads the menu loading scene. Each spawned kick tells any
 * TutorialPhase in the scene to start its first hint.
 */
using System;
using UnityEngine;

public class TutorialM : Game
{
	public GameObject m_goalAnimation;
	public GameObject m_missAnimation;

    public Prompt m_win;

    protected override void Goal()
	{
		base.Goal();
		base.Invoke("PopPrompt", 1f);
		base.Invoke("LoadGame", 5f);
		if (this.m_goalAnimation != null)
		{
			GameObject goalAnimation = UnityEngine.Object.Instantiate(this.m_goalAnimation) as GameObject;
			goalAnimation.transform.SetParent(base.root.transform);
		}
	}

	protected void LoadGame()
	{
		Configuration.GetInstance().TutorialComplete = true;
		Application.LoadLevel("Menu Loading");
	}

	protected virtual void PopPrompt()
	{
		if (this.m_win != null)
		{
			GameObject prompt = UnityEngine.Object.Instantiate(this.m_win.gameObject) as GameObject;
			if (prompt != null)
			{
				prompt.transform.SetParent(base.root.transform);
			}
		}
	}

	public override void RestartKick()
	{
		// After a goal no new kick is spawned, leaving the scheduled scene load to end the
		// tutorial.
		if (!this.WasGoal)
		{
			base.RestartKick();
		}
	}

	protected override void SpawnKick()
	{
		base.SpawnKick();
		TutorialPhase tutorialPhase = UnityEngine.Object.FindObjectOfType<TutorialPhase>();
		if (tutorialPhase != null)
		{
			tutorialPhase.KickStart();
		}
	}
}
