/*
 * Continue prompt shown at game over. Start registers it with IxviRo as a listener, wires the
 * continue and skip buttons, and hides the ball and pause button. Update keeps the ball hidden on
 * every frame. Continue calls ShowRewardedAd, and only the rewarded-closed callback revives the
 * ball and calls Continue on the Game. Skip or the Escape key call notContinue instead. Each path
 * restores the pause button and destroys the prompt, and OnDestroy removes the listener.
 */
using AlbeTix.IxviRo;
using MyButton;
using System;
using UnityEngine;

public class UIContinue : MonoBehaviour, IBXListener
{
    private DraggingPhysics m_ball;
    [SerializeField]
    private MyButton.Button m_continue;
    [SerializeField]
    private MyButton.Button m_skip;

    private void ContinueClick(MyButton.Button button, Vector3 pointer)
    {
        IxviRo.GetInstance().ShowRewardedAd();
    }

    public void onAdExitClosed()
    {
    }

    public void onAdLoadClosed()
    {
    }

    public void onAdLoseClosed()
    {
    }

    public void onAdRewardedClosed()
    {
        // Destroy waits for the frame's end; until then Update must not hide the new ball.
        this.enabled = false;
        this.SetBallEnabled(true);
        UnityEngine.Object.FindObjectOfType<HUD>().SetPauseButtonEnabled(true);
        UnityEngine.Object.FindObjectOfType<Game>().Continue();
        UnityEngine.Object.Destroy(base.gameObject);
    }

    public void onAdWinClosed()
    {
    }

    private void OnDestroy()
    {
        IxviRo.GetInstance().RemoveListener(this);
    }

    private void SetBallEnabled(bool enabled)
    {
        DraggingPhysics ball = UnityEngine.Object.FindObjectOfType<Game>().ball;
        if (ball != null)
        {
            // The found ball is cached, so the last one seen is still used when the Game no longer
            // reports one.
            this.m_ball = ball;
        }
        if (this.m_ball != null)
        {
            this.m_ball.gameObject.SetActive(enabled);
        }
    }

    private System.Collections.IEnumerator SetBallEnabledAsync(bool enabled)
    {
        yield return new WaitForSeconds(0f);
        SetBallEnabled(enabled);
    }

    private void SkipClick(MyButton.Button button, Vector3 pointer)
    {
        UnityEngine.Object.FindObjectOfType<HUD>().SetPauseButtonEnabled(true);
        UnityEngine.Object.FindObjectOfType<Game>().notContinue();
        UnityEngine.Object.Destroy(base.gameObject);
    }

    private void Start()
    {
        IxviRo.GetInstance().AddListener(this);
        this.m_continue.Click += new MyButton.Button.ClickHandler(this.ContinueClick);
        this.m_skip.Click += new MyButton.Button.ClickHandler(this.SkipClick);
        this.SetBallEnabled(false);
        UnityEngine.Object.FindObjectOfType<HUD>().SetPauseButtonEnabled(false);
    }

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            UnityEngine.Object.FindObjectOfType<HUD>().SetPauseButtonEnabled(true);
            UnityEngine.Object.Destroy(base.gameObject);
            UnityEngine.Object.FindObjectOfType<Game>().notContinue();
        }
        this.SetBallEnabled(false);
    }
}
