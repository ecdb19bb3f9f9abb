/*
 * Runs a time attack mode on top of TargetMBehaviour: a clock counts down in Update, and goals and
 * target hits add time and score. When the clock crosses zero, GameOver stops it. The time is then
 * set to -1, which keeps the ball's dragging disabled while the clock stays stopped. Game over
 * offers a continue prompt first and shows results only when none opens, and a continue restarts
 * the clock. The high score persists in PlayerPrefs under this mode's key.
 */
using MyButton;
using System;
using UnityEngine;

public class TimeAttackM : TargetMBehaviour
{
    [SerializeField]
    private GameObject m_continueUIPRFB;
    private GameObject m_continueUInstance;

    /// <summary>
    /// Seconds remaining; the inspector value is the starting time and is pushed to the HUD in
    /// Start.
    /// </summary>
    public float m_timeLeft;

    public float m_timePerGoal;

    public int m_scorePerGoal;

    public GameObject m_results;

    public GameObject m_goalAnimation;

    public GameObject m_missAnimation;
    public GameObject m_greatAnimation;

    protected bool m_timeEnabled;

    public bool TimeEnabled
    {
        get
        {
            return this.m_timeEnabled;
        }
        set
        {
            this.m_timeEnabled = value;
        }
    }

    protected virtual void AddTime(float time)
    {
        this.SetTime(this.m_timeLeft + time);
    }

    public override void Continue()
    {
        base.Continue();
        // A continue sets the clock to 30 seconds, whatever remained, and runs it again.
        this.SetTime(30f);
        this.TimeEnabled = true;
    }

    protected override void GameOver()
    {
        TimeEnabled = false;
        base.GameOver();
        if (!base.OpenContinue(this.m_continueUIPRFB, ref this.m_continueUInstance))
        {
            this.ShowResults();
        }
    }

    protected override void Goal()
    {
        base.Goal();
        // Goals add time only while the clock runs, so a goal after time-out cannot revive it;
        // score is added either way.
        if (TimeEnabled)
        {
            this.AddTime(this.m_timePerGoal);
        }
        this.AddScore(this.m_scorePerGoal);
        if (this.m_goalAnimation != null)
        {
            if (!this.WasTargetHit())
            {
                GameObject goalAnimation = UnityEngine.Object.Instantiate(this.m_goalAnimation) as GameObject;
                goalAnimation.transform.SetParent(base.root.transform);
            }
        }
    }

    public override void notContinue()
    {
        base.notContinue();
        this.GameOver();
    }

    protected override void SetHighScore(int score)
    {
        base.SetHighScore(score);
        // This key is read back in Start with a default of 0.
        PlayerPrefs.SetInt("hs ta", this.m_highScore);
    }

    protected virtual void SetTime(float time)
    {
        this.m_timeLeft = time;
        // Non-positive times are stored but not shown, so the HUD keeps its last positive value.
        if (this.m_hud != null && this.m_timeLeft > 0f)
        {
            this.m_hud.DisplayTime(this.m_timeLeft);
        }
    }

    protected virtual void ShowResults()
    {
        if (this.m_results != null)
        {
            GameObject resultsInstance = UnityEngine.Object.Instantiate(this.m_results) as GameObject;
            resultsInstance.transform.SetParent(base.root.transform);
            resultsInstance.transform.localScale = Vector3.one;
            MenuGameOver resultsScript = resultsInstance.GetComponent<MenuGameOver>();
            resultsScript.DisplayHighScore(base.HighScore);
            resultsScript.DisplayScore(base.Score);
            this.m_hud.gameObject.SetActive(false);
        }
    }

    protected override void Start()
    {
        base.Start();
        this.m_timeEnabled = true;
        this.SetHighScore(PlayerPrefs.GetInt("hs ta", 0));
        this.SetTime(this.m_timeLeft);
    }

    protected override void TargetCollisionEnter_Once(TargetBonus bonus, Collider other)
    {
        base.TargetCollisionEnter_Once(bonus, other);
        float score = this.m_scorePerGoal * bonus.multiplierScore;
        base.AddScore((int)score);
        // Example: m_timePerGoal of 2 with multiplierTime of 1.5 adds 3 seconds.
        this.AddTime(this.m_timePerGoal * bonus.multiplierTime);
        if (this.m_greatAnimation != null)
        {
            if (this.m_targetHits.Count == 1)
            {
                GameObject greatAnimation = UnityEngine.Object.Instantiate(this.m_greatAnimation) as GameObject;
                greatAnimation.transform.SetParent(base.root.transform);
            }
        }
    }

    protected override void Update()
    {
        base.Update();
        if (this.m_timeEnabled)
        {
            // The clock stays frozen while the intro plays.
            if (!this.IsIntroPlaying() && this.m_timeLeft > 0f)
            {
                float previousTime = this.m_timeLeft;
                float newTime = this.m_timeLeft - Time.deltaTime;
                this.SetTime(newTime);
                // Fires on the frame the clock first reaches zero or below.
                if (this.m_timeLeft <= 0f && previousTime > 0f)
                {
                    this.GameOver();
                    // -1 marks the clock as expired; because GameOver has cleared TimeEnabled,
                    // later frames take the else branch and keep the ball's dragging off.
                    this.SetTime(-1f);
                }
            }
        }
        else if (this.m_timeLeft <= -1f)
        {
            if (this.m_ball != null)
            {
                this.m_ball.DragEnabled = false;
            }
        }
    }
}
