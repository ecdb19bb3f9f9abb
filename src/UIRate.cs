/*
 * Rate prompt that scales in with an elastic tween and counts each showing and a game session in
 * Configuration. Yes opens the store page, marks the game as rated and logs choice 1. No or Escape
 * logs choice 0. Every answer destroys the prompt.
 */
using AlbeTix.IxviRo;
using MyButton;
using System;
using UnityEngine;

public class UIRate : MonoBehaviour
{
	[SerializeField]
	private MyButton.Button m_yes;

	[SerializeField]
	private MyButton.Button m_no;

	private void NoClick(MyButton.Button button, Vector3 pointer)
	{
		IxviRo.GetInstance().SaveEvent("Rate", "rateChoice", "0", "0");
		UnityEngine.Object.Destroy(base.gameObject);
	}

	private void Start()
	{
		this.m_yes.Click += new MyButton.Button.ClickHandler(this.YesClick);
		this.m_no.Click += new MyButton.Button.ClickHandler(this.NoClick);
		Configuration.GetInstance().RateShowsCount++;
		Configuration.GetInstance().GameSessionCount++;
		// Grows from 0.05 of its size over one second.
		iTween.ScaleFrom(base.gameObject, iTween.Hash(new object[]
		{
			"scale",
			new Vector3(0.05f, 0.05f, 0.05f),
			"time",
			1,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
	}

	private void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			IxviRo.GetInstance().SaveEvent("Rate", "rateChoice", "0", "0");
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	private void YesClick(MyButton.Button button, Vector3 pointer)
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.solvonor.soccerflick");
		Configuration.GetInstance().Rated = true;
		IxviRo.GetInstance().SaveEvent("Rate", "rateChoice", "1", "1");
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
