/*
 * Runs a targets game mode on top of TargetMBehaviour, where a budget of balls takes the place of
 * a clock. Each kick restart adds m_ballsPerTarget to the balls left if a target was hit, or
 * m_ballsPerTargetMissed if not. The game ends once that count reaches zero or below. Game over
 * first tries the continue prompt through OpenContinue and shows the results screen only when that
 * returns false. Target hits add score scaled by the bonus multiplier and raise a hit counter that
 * the HUD shows, and the high score is kept in PlayerPrefs.
 */
using System;
using UnityEngine;

public class TargetsM : TargetMBehaviour
{
    [SerializeField]
    private GameObject m_continueUIPRFB;
    private GameObject m_continueUInstance;

    public int m_ballsLeft;

    /// <summary>
    /// Added on a restart after a kick that hit no target, so the default of -1 costs one ball per
    /// miss.
    /// </summary>
    public int m_ballsPerTargetMissed=-1;

    public int m_scorePerGoal;

    public int m_ballsPerTarget;

    public GameObject m_results;

    public GameObject m_goalAnimation;

    public GameObject m_missAnimation;

    public GameObject m_greatAnimation;

    protected int m_targetHitCount;

    /// <summary>
    /// The setter goes through SetBalls, so every assignment also refreshes the HUD ball count.
    /// </summary>
    public int BallsLeft
    {
        get
        {
            return this.m_ballsLeft;
        }
        set
        {
            this.SetBalls(value);
        }
    }

    public int TargetHits
    {
        get
        {
            return this.m_targetHitCount;
        }
        set
        {
            this.SetTargetCount(value);
        }
    }

    public override void Continue()
    {
        base.Continue();
		// A continue grants a fresh budget of 10 balls, whatever was left before.
		this.SetBalls(10);
		this.m_hud.DisplayBall(this.m_ballsLeft);
    }

    protected override void DestroyKick()
    {
        if (this.BallsLeft > -1)
        {
            base.DestroyKick();
        }
    }

    protected override void GameOver()
    {
        base.GameOver();
        // OpenContinue returns false when no continue prompt is opened, and only then are the
        // results shown here.
        if (!base.OpenContinue(this.m_continueUIPRFB, ref this.m_continueUInstance))
        {
            this.ShowResults();
        }
    }

    protected override void Goal()
    {
        base.Goal();
        this.GoalAnimation();
    }

    protected virtual void GoalAnimation()
    {
        if (this.m_goalAnimation != null)
        {
            // Goal and miss effects are skipped when a target was hit on this kick, because target
            // hits can spawn m_greatAnimation instead.
            if (!this.WasTargetHit())
            {
                GameObject goalAnimation = UnityEngine.Object.Instantiate(this.m_goalAnimation) as GameObject;
                goalAnimation.transform.SetParent(base.root.transform);
            }
        }
    }

    protected virtual void MissAnimation()
    {
        if (this.m_missAnimation != null)
        {
            if (!this.WasTargetHit())
            {
                GameObject missAnimation = UnityEngine.Object.Instantiate(this.m_missAnimation) as GameObject;
                missAnimation.transform.SetParent(base.root.transform);
            }
        }
    }

    public override void notContinue()
    {
        base.notContinue();
        this.GameOver();
    }

    public override void RestartKick()
    {
        // Example: with 3 balls left, a miss at the default -1 leaves 2, while a hit with
        // m_ballsPerTarget of 1 gives 4.
        if (this.WasTargetHit() == false)
        {
            BallsLeft = BallsLeft + m_ballsPerTargetMissed;
        }
        else
        {

            BallsLeft = BallsLeft + m_ballsPerTarget;
        }

        // Reaching zero ends the game instead of spawning another kick.
        if(m_ballsLeft <= 0 )
        {
            this.GameOver();
        }
        else
            base.RestartKick();
    }

    protected virtual void SetBalls(int balls)
    {
        this.m_ballsLeft = balls;
        if (this.m_hud != null)
        {
            this.m_hud.DisplayBall(this.m_ballsLeft);
        }
    }

    protected override void SetHighScore(int score)
    {
        base.SetHighScore(score);
        // The high score is stored under this mode's own PlayerPrefs key and is read back in
        // Start.
        PlayerPrefs.SetInt("hs targets", base.HighScore);
    }

    protected virtual void SetTargetCount(int count)
    {
        this.m_targetHitCount = count;
        if (this.m_hud != null)
        {
            this.m_hud.DisplayTarget(this.m_targetHitCount);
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

    protected override void SpawnKick()
    {
        if (this.BallsLeft > -1)
        {
            base.SpawnKick();
        }
    }

    protected override void Start()
    {
        base.Start();
        this.m_targetHitCount = 0;
        if (this.m_hud != null)
        {
            this.m_hud.DisplayBall(this.m_ballsLeft);
        }
        // Restores the saved high score through SetHighScore, which writes it back to PlayerPrefs.
        this.SetHighScore(PlayerPrefs.GetInt("hs targets", 0));
    }

    protected override void TargetCollisionEnter_Once(TargetBonus bonus, Collider other)
    {
        base.TargetCollisionEnter_Once(bonus, other);
        // Each target hit raises the counter and updates the HUD.
        this.SetTargetCount(this.TargetHits + 1);
        // Score is m_scorePerGoal times the bonus multiplier, truncated to int; for example, 100 ×
        // 1.5 gives 150.
        float score = this.m_scorePerGoal * bonus.multiplierScore;
        base.AddScore((int)score);
        if (this.m_greatAnimation != null)
        {
            // The great effect spawns only when this is the first entry in m_targetHits.
            if (this.m_targetHits.Count == 1)
            {
                GameObject greatAnimation = UnityEngine.Object.Instantiate(this.m_greatAnimation) as GameObject;
                greatAnimation.transform.SetParent(base.root.transform);
            }
        }
    }
}
