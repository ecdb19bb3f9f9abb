/*
 * Drives the game-over screen: on Start it shows ads and wires the restart and menu buttons, then
 * waits for input. Restart reloads the current level by index. The menu button goes through
 * MenuHandler, so that scene change is recorded in its history, while Escape jumps straight to the
 * mode menu without recording it. Callers fill the score labels through DisplayScore and
 * DisplayHighScore. When a lose ad closes, its callback re-enables the restart, menu and share
 * buttons held in the m_ fields.
 */
using UnityEngine;
using AlbeTix.IxviRo;
using AlbeTix;

public partial class MenuGameOver : MonoBehaviour, IBXListener
{
    public GUIText m_score;
    public GUIText m_highScore;
    public MyButton.Button m_restart;
    public MyButton.Button m_menu;
    public MyButton.Button m_share;

    public UILabel scoreLabel;
    public UILabel highScoreLabel;
    public MyButton.Button restartBtn, menuBtn;

    public AndroidJavaClass MJC;
    public AndroidJavaObject MJO;

    void Start()
    {
        Showaddd();
        CytarenSdk.Instance.ShowInterstitial();
        print("jieshu");
        restartBtn.btnclick += RestartClick;
        menuBtn.btnclick += MenuClick;
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.LoadLevel("Menu Modes");
        }
    }

    /// <summary>
    /// Each handler has two overloads, one with the button event signature and one taking a
    /// GameObject, and both do the same thing.
    /// </summary>
    private void MenuClick(MyButton.Button button, Vector3 pointer)
    {
        SceneMainMenu();

    }
    private void MenuClick(GameObject go)
    {
        SceneMainMenu();
    }

    private void SceneMainMenu()
    {
        MenuHandler.GetInstance().LoadScene("Menu Home");
    }

    private void RestartClick(MyButton.Button button, Vector3 pointer)
    {
        // Reloading by the loadedLevel index restarts whichever level this screen is shown in,
        // without adding to MenuHandler's history.
        Application.LoadLevel(Application.loadedLevel);
    }

    private void RestartClick(GameObject go)
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    public void DisplayHighScore(int score)
    {
        // The integer is formatted with ToString, so 1250 shows as "1250" with no separators.
        highScoreLabel.text = score.ToString();
    }

    public void DisplayScore(int score)
    {
        scoreLabel.text = score.ToString();
    }

    private void FBShareClick(MyButton.Button button, Vector3 pointer)
    {
        // The share call is skipped when the singleton is not available.
        if (AlbeTix.IxviRo.IxviRo.GetInstance() != null)
        {
            AlbeTix.IxviRo.IxviRo.GetInstance().OnShare("Soccer Football World Cup", "I'm playing Futbol Football World Cup. Check it out now!");
        }
    }

    #region IBXListener methods

    public void onAdExitClosed()
    {
    }

    public void onAdLoadClosed()
    {
    }

    public void onAdLoseClosed()
    {
        m_restart.gameObject.SetActive(true);
        m_menu.gameObject.SetActive(true);
        m_share.gameObject.SetActive(true);
    }

    public void onAdRewardedClosed()
    {
    }

    public void onAdWinClosed()
    {
    }
    #endregion IBXListener methods

    void OnDestroy()
    {
        Debug.Log("MenuGameOver.OnDestroy()");
    }
}
