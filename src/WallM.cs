/*
 * Runs a ball-limited game mode on top of TargetMBehaviour. Each missed goal changes the remaining
 * ball count, and reaching zero ends the game. At game over the mode either opens a continue
 * prompt or shows the results screen. Goals and target hits add score, and the high score is saved
 * under its own PlayerPrefs key.
 */
using UnityEngine;

public class WallM : TargetMBehaviour {
    
    [SerializeField]
    private GameObject m_continueUIPRFB;
    private GameObject m_continueUInstance;
    public int m_ballsLeft;
    public int m_scorePerGoal;
    public int m_ballsPerGoal;
    public int m_ballsPerGoalMissed = -1;
    public GameObject m_results;
    public GameObject m_goalAnimation;
    public GameObject m_missAnimation;
    public GameObject m_greatAnimation;

    #region public

    public override void Continue()
    {
        base.Continue();
        // Continuing always restores ten balls, whatever the starting value of m_ballsLeft was.
        SetBalls(10);
        m_hud.DisplayBall(m_ballsLeft);
    }

    public int BallsLeft
    {
        get { return m_ballsLeft; }
        set { SetBalls(value); }
    }
    #endregion


    #region protected

    protected override void DestroyKick()
    {
        // Kicks are spawned and destroyed only while the count is zero or more.
        if (BallsLeft > -1)
        {
            base.DestroyKick();
        }
    }

    protected override void GameOver()
    {
        base.GameOver();
        // The results are shown only when OpenContinue returns false.
        if (!OpenContinue(m_continueUIPRFB, ref m_continueUInstance))
        {
            ShowResults();
        }
    }

    protected override void Goal()
    {
        base.Goal();
        AddScore(m_scorePerGoal);

        if (m_goalAnimation != null && !WasTargetHit())
        {
            Instantiate(m_goalAnimation);
        }
    }

    protected override void GoalMissed()
    {
        base.GoalMissed();

        // m_ballsPerGoalMissed defaults to -1, so each miss costs one ball: with 1 ball left, a
        // miss leaves 0 and ends the game.
        SetBalls(BallsLeft + m_ballsPerGoalMissed);

        if (m_ballsLeft <= 0)
        {
            GameOver();
            return;
        }
    }

    public override void notContinue()
    {
        base.notContinue();
        GameOver();
    }

    protected virtual void SetBalls(int balls)
    {
        m_ballsLeft = balls;

        // Refresh Display
        if (m_hud != null)
        {
            m_hud.DisplayBall(m_ballsLeft);
        }
    }

    protected override void SetHighScore(int score)
    {
        base.SetHighScore(score);

        // Saves m_highScore as it stands after the base call has handled the score.
        PlayerPrefs.SetInt("hs wall", m_highScore);
    }

    protected virtual void ShowResults()
    {
        if (m_results != null)
        {
            GameObject resultsInstance = Instantiate(m_results) as GameObject;

            resultsInstance.transform.SetParent(root.transform);
            // Resets the scale after the results are placed under root.
            resultsInstance.transform.localScale = Vector3.one;

            MenuGameOver resultsScript = resultsInstance.GetComponent<MenuGameOver>();

            resultsScript.DisplayHighScore(this.HighScore);
            resultsScript.DisplayScore(this.Score);

            // Disable Hud
            m_hud.gameObject.SetActive(false);
        }
    }

    protected override void SpawnKick()
    {
        if (BallsLeft > -1)
        {
            base.SpawnKick();
        }
    }

    protected override void Start()
    {
        // After the base setup, the HUD shows the serialized starting ball count and the saved
        // high score is loaded, with 0 as the default.
        base.Start();

        // Refresh display
        if (m_hud != null)
        {
            m_hud.DisplayBall(m_ballsLeft);
        }

        // Load Highscore
        SetHighScore(PlayerPrefs.GetInt("hs wall", 0));
    }

    protected override void TargetCollisionEnter_Once(TargetBonus bonus, Collider other)
    {
        base.TargetCollisionEnter_Once(bonus, other);
        
        // The bonus multiplier scales the goal score, and the cast to int drops any fraction, so
        // 3.5 is added as 3.
        float points = m_scorePerGoal * bonus.multiplierScore;

        AddScore((int)points);

        // The great animation plays only when m_targetHits holds exactly one entry at this point.
        if (m_greatAnimation != null && m_targetHits.Count == 1)
        {
            Instantiate(m_greatAnimation);
        }
    }
    #endregion
}
