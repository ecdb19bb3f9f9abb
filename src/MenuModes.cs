/*
 * Handles the mode menu: each mode button writes its ModeIds value into the Configuration
 * singleton, then opens the team menu through MenuHandler, which records that scene in the
 * history. MenuLoading switches on this stored Mode. The tutorial button resets the mode to
 * Unknown and opens the tutorial directly. Back and Escape load the home menu directly without
 * touching the history. Every action has a button-event overload and a GameObject overload with
 * the same effect, wired to two separate button sets in Start.
 */
using UnityEngine;
using Market;

public class MenuModes : MonoBehaviour
{
    public MyButton.Button m_wall;
    public MyButton.Button m_target;
    public MyButton.Button m_timeAttack;
    public MyButton.Button m_back;
    public MyButton.Button m_tutorial;
    public MyButton.Button m_shootout;
    public MyButton.Button shootoutBtn, wallBtn, timeAttackBtn, targetBtn, tutorialBtn, backBtn;
    void Start()
    {
        m_wall.Click += WallClick;
        m_target.Click += TargetClick;
        m_timeAttack.Click += TimeAttackClick;
        m_back.Click += BackClick;
        m_tutorial.Click += TutorialClick;
        m_shootout.Click += ShootoutClick;

        shootoutBtn.btnclick += ShootoutClick;
        wallBtn.btnclick += WallClick;
        timeAttackBtn.btnclick += TimeAttackClick;
        targetBtn.btnclick += TargetClick;
        tutorialBtn.btnclick += TutorialClick;
        backBtn.btnclick += BackClick;
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.LoadLevel("Menu Home");
        }
    }

    private void ShootoutClick(MyButton.Button button, Vector3 pointer)
    {
        // The mode is set before leaving, so any later scene that reads Configuration sees the
        // choice.
        Configuration.GetInstance().Mode = ModeIds.Shootout;
        SceneTeams();
    }
    private void ShootoutClick(GameObject go)
    {
        Configuration.GetInstance().Mode = ModeIds.Shootout;
        SceneTeams();
    }

    private void WallClick(MyButton.Button button, Vector3 pointer)
    {
        Configuration.GetInstance().Mode = ModeIds.Wall;
        SceneTeams();
    }

    private void WallClick(GameObject go)
    {
        Configuration.GetInstance().Mode = ModeIds.Wall;
        SceneTeams();
    }

    private void TimeAttackClick(MyButton.Button button, Vector3 pointer)
    {
        Configuration.GetInstance().Mode = ModeIds.TimeAttack;
        SceneTeams();
    }
    private void TimeAttackClick(GameObject go)
    {
        Configuration.GetInstance().Mode = ModeIds.TimeAttack;
        SceneTeams();
    }

    private void TargetClick(MyButton.Button button, Vector3 pointer)
    {
        Configuration.GetInstance().Mode = ModeIds.Target;
        SceneTeams();
    }
    private void TargetClick(GameObject go)
    {
        Configuration.GetInstance().Mode = ModeIds.Target;
        SceneTeams();
    }

    private void TutorialClick(MyButton.Button button, Vector3 pointer)
    {
        // Unknown hits MenuLoading's default case, which opens the mode menu.
        Configuration.GetInstance().Mode = ModeIds.Unknown;
        Application.LoadLevel("Tutorial");
    }
    private void TutorialClick(GameObject go)
    {
        Configuration.GetInstance().Mode = ModeIds.Unknown;
        Application.LoadLevel("Tutorial");
    }

    private void BackClick(MyButton.Button button, Vector3 pointer)
    {
        SceneMainMenu();
    }
    private void BackClick(GameObject go)
    {
        SceneMainMenu();
    }
    private void SceneMainMenu()
    {
        // Loads directly, so the home menu is not added to MenuHandler's history.
        Application.LoadLevel("Menu Home");
    }

    private void SceneTeams()
    {
        MenuHandler.GetInstance().LoadScene("Menu Teams");
    }
}
