using UnityEngine;

/// <summary>
/// Base of every play mode. Each kick the Spawner spawns keeper, wall and ball; once the ball is
/// kicked the shot is judged once: a goal, or a miss when no goal came within m_shotTime seconds
/// of flight. The next kick follows m_restartTime seconds later unless the round is over.
/// </summary>
public class Game : MonoBehaviour {

    [SerializeField]
    protected float m_shotTime = 3f;
    [SerializeField]
    protected float m_restartTime = 1f;

    protected HUD m_hud;
    protected UIRoot root;
    protected int m_score;
    protected int m_highScore;
    protected DraggingPhysics m_ball;
    protected bool m_wasGoal;

    private Spawner m_spawner;
    private Goal m_goal;
    private GameIntro m_intro;
    private CameraMotion m_camera;
    private GameObject[] m_spawns;
    private bool m_shotOpen;
    private float m_shotElapsed;
    private bool m_gameOver;

    public DraggingPhysics ball { get { return m_ball; } }
    public int Score { get { return m_score; } }
    public int HighScore { get { return m_highScore; } }
    public bool WasGoal { get { return m_wasGoal; } }

    protected virtual void Start() {
        m_hud = FindObjectOfType<HUD>();
        root = GameObject.Find("UI Root").GetComponent<UIRoot>();
        m_spawner = FindObjectOfType<Spawner>();
        m_goal = FindObjectOfType<Goal>();
        m_intro = FindObjectOfType<GameIntro>();
        m_camera = FindObjectOfType<CameraMotion>();

        if (m_goal != null)
            m_goal.GoalAreaEnter += GoalAreaEnter;
        if (m_hud != null)
            m_hud.DisplayScore(m_score);

        if (IsIntroPlaying())
            m_intro.IntroFinished += SpawnKick;
        else
            SpawnKick();
    }

    /// <summary>
    /// The shot's clock runs only while the ball flies, so a ball frozen by the tutorial waits.
    /// </summary>
    protected virtual void Update() {
        if (m_shotOpen && (m_ball == null || !m_ball.rigidbody.isKinematic)) {
            m_shotElapsed += Time.deltaTime;
            if (m_shotElapsed >= m_shotTime) {
                m_shotOpen = false;
                GoalMissed();
                NextKick();
            }
        }
    }

    protected virtual void SpawnKick() {
        m_shotOpen = false;
        m_wasGoal = false;
        m_spawns = m_spawner.Spawn();

        foreach (GameObject spawn in m_spawns) {
            if (spawn != null && spawn.GetComponent<DraggingPhysics>() != null)
                m_ball = spawn.GetComponent<DraggingPhysics>();
        }
        m_ball.Kicked += BallKicked;

        if (m_camera != null && m_goal != null)
            m_camera.Look(m_ball.gameObject, m_goal.gameObject);
    }

    protected virtual void DestroyKick() {
        m_shotOpen = false;
        foreach (GameObject spawn in m_spawns ?? new GameObject[0]) {
            if (spawn != null)
                Destroy(spawn);
        }
        m_spawns = null;
    }

    public virtual void RestartKick() {
        DestroyKick();
        SpawnKick();
    }

    protected virtual void Goal() {
        m_wasGoal = true;
    }

    protected virtual void GoalMissed() { }

    protected virtual void GameOver() {
        m_gameOver = true;
        m_shotOpen = false;
        CancelInvoke("RestartKick");
        if (m_ball != null)
            m_ball.DragEnabled = false;
    }

    /// <summary>
    /// Goes on with a new kick. It spawns one directly rather than through RestartKick, which a
    /// mode may use to count the kick that ended the round.
    /// </summary>
    public virtual void Continue() {
        m_gameOver = false;
        DestroyKick();
        SpawnKick();
    }

    /// <summary>
    /// The round stays over; the modes show their results after this.
    /// </summary>
    public virtual void notContinue() { }

    /// <summary>
    /// Example: 100 points with Points equipped at a multiplier of 2 add 200.
    /// </summary>
    protected virtual void AddScore(int points) {
        Market.PowerupTicket power = Market.Store.GetInstance().FindPowerup(PowerupIds.Points);
        if (power != null && Market.Store.GetInstance().IsEquipped(power))
            points = (int)(points * power.Multiplier[0]);

        m_score += points;
        if (m_hud != null)
            m_hud.DisplayScore(m_score);
        if (m_score > m_highScore)
            SetHighScore(m_score);
    }

    /// <summary>
    /// Opens the continue offer under the UI root in place of the results, unless the mode has none
    /// or one is open already: its skip ends the round through notContinue.
    /// </summary>
    protected bool OpenContinue(GameObject prefab, ref GameObject instance) {
        if (prefab == null || instance != null)
            return false;
        instance = Instantiate(prefab) as GameObject;
        instance.transform.SetParent(root.transform);
        instance.transform.localScale = Vector3.one;
        return true;
    }

    protected virtual void SetHighScore(int score) {
        m_highScore = score;
        if (m_hud != null)
            m_hud.DisplayHighScore(m_highScore);
    }

    protected bool IsIntroPlaying() {
        return m_intro != null && m_intro.gameObject.activeInHierarchy && m_intro.IsPlaying();
    }

    /// <summary>
    /// The players get the ball here rather than at the spawn, as their Start turns detection off.
    /// </summary>
    private void BallKicked(DraggingPhysics kicked) {
        m_shotOpen = true;
        m_shotElapsed = 0f;
        foreach (GameObject spawn in m_spawns ?? new GameObject[0]) {
            if (spawn != null && spawn.GetComponent<Player>() != null) {
                spawn.GetComponent<Player>().Ball = m_ball.rigidbody;
                spawn.GetComponent<Player>().BallDetection = true;
            }
        }
    }

    private void GoalAreaEnter(GameObject o, Collider other) {
        if (m_shotOpen && m_ball != null && other == m_ball.collider) {
            m_shotOpen = false;
            Goal();
            NextKick();
        }
    }

    private void NextKick() {
        if (!m_gameOver)
            Invoke("RestartKick", m_restartTime);
    }
}
