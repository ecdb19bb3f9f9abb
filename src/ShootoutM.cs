/*
 * Runs a shootout mode on top of Game in which a ball counter decides when play ends. Each goal
 * adds m_scorePerGoal to the score and m_ballsPerGoal to the balls, and each miss adds
 * m_ballsPerGoalMissed. Once the count drops to zero or below, GameOver runs. GameOver either
 * opens the continue prompt or shows the results screen. Continue resets the count to 10 balls.
 * The high score is saved to and loaded from PlayerPrefs under one shared key.
 */
using UnityEngine;

public class ShootoutM : Game {
	
	[SerializeField]
	private GameObject m_continueUIPRFB;
	private GameObject m_continueUInstance;
	public int m_ballsLeft;
	public int m_scorePerGoal;
	public int m_ballsPerGoal;
	/// <summary>
	/// With the default of -1, a miss costs one ball, so a player on 3 balls drops to 2.
	/// </summary>
	public int m_ballsPerGoalMissed = -1;
	
	public GameObject m_results;
	public GameObject m_goalAnimation;
	public GameObject m_missAnimation;
	
	/// <summary>
	/// The setter goes through SetBalls so the HUD is refreshed along with the field.
	/// </summary>
	public int BallsLeft{
		get{
			return m_ballsLeft;
		}
		set{
			SetBalls(value);
		}
	}

    public override void Continue()
    {
        base.Continue();

        SetBalls(10);
        m_hud.DisplayBall(m_ballsLeft);
    }
	protected override void DestroyKick ()
	{	
		// A count of zero still passes this check, so the last kick is torn down normally; only a
		// negative count skips it.
		if(BallsLeft >-1) base.DestroyKick ();
			
	}
	
	protected override void GameOver ()
	{
		base.GameOver ();

		// When OpenContinue returns false, the results appear at once; otherwise the prompt later
		// leads to Continue or notContinue.
		if(!OpenContinue(m_continueUIPRFB, ref m_continueUInstance)) ShowResults();
	}
	
	protected override void Goal ()
	{
		
		base.Goal ();


        
		
		AddScore( m_scorePerGoal );
		SetBalls ( BallsLeft + m_ballsPerGoal );
		
		if(m_goalAnimation != null){
			GameObject go = Instantiate ( m_goalAnimation  ) as GameObject;
			go.transform.SetParent ( root.transform  );
		}
	}
	
	protected override void GoalMissed ()
	{
		base.GoalMissed ();
		
		SetBalls ( BallsLeft  + m_ballsPerGoalMissed );
		
		// Example: with 1 ball left and the default -1, a miss leaves 0 and ends the game here.
		if(m_ballsLeft <= 0){
			GameOver ();
			return;
		}
	
	}

	public override void notContinue()
	{
		base.notContinue();
		
		GameOver();
	}
	protected virtual void SetBalls(int balls){
		m_ballsLeft = balls;
		if(m_hud!=null) m_hud.DisplayBall ( m_ballsLeft );
	}
	
	protected override void SetHighScore (int score)
	{
		base.SetHighScore (score);
		// The stored value is m_highScore after the base call, under the same key that Start reads
		// back.
		PlayerPrefs.SetInt ( "hs shootout" , m_highScore  );
	}
	
	protected virtual void ShowResults(){
		
		
		if(m_results!=null){
		
			GameObject go = Instantiate( m_results) as GameObject;
			go.transform.SetParent ( root.transform );
			go.transform.localScale = Vector3.one;
				
			MenuGameOver results = go.GetComponent<MenuGameOver>();
			results.DisplayHighScore ( HighScore );
			results.DisplayScore ( Score );
			
			// The HUD is hidden only when a results prefab is set.
			m_hud.gameObject.SetActive(false);
		}
		
	}
	
	protected override void SpawnKick ()
	{
		if(BallsLeft > - 1) base.SpawnKick ();
	}
	
	protected override void Start ()
	{

		base.Start ();
		
		if(m_hud != null){
			m_hud.DisplayBall( m_ballsLeft );
		}
		
		// On a first run nothing is stored yet, so the high score starts at 0.
		SetHighScore ( PlayerPrefs.GetInt("hs shootout" , 0) );
		
	}
}
