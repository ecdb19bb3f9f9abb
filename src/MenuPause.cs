/*
 * Implements the pause overlay as a game object whose lifetime is the pause. Start freezes the
 * game by saving Time.timeScale, setting it to 0 and pausing audio, and OnDestroy restores both.
 * Resume, Escape and Restart all end by destroying the object, so every way out of the pause
 * depends on OnDestroy running. The sound button toggles AudioListener.volume between 0 and 1 and
 * shows the state in its sprite, "sound2" for muted and "sound1" for on.
 */
using UnityEngine;

public class MenuPause : MonoBehaviour
{
    public MyButton.Button m_restart;
    public MyButton.Button m_mainMenu;
    public MyButton.Button m_resume;
    public MyButton.Button m_facebookLike;
    public MyButton.Button m_soundOn;
    public MyButton.Button m_soundOff;

    public ToggleButton m_sound;

    public MyButton.Button m_rate;
    [SerializeField]
    private string m_rateURL;

    /// <summary>
    /// Holds the time scale saved at Start for OnDestroy to restore; if the game ran at 1, pausing
    /// sets 0 and unpausing puts back 1.
    /// </summary>
    protected float m_ts;

    public MyButton.Button restartBtn, resumeBtn, mainMenuBtn, soundBtn;
    UISprite sound;
    UIButton soundButton;
    void Start()
    {
        m_ts = Time.timeScale;
        // A time scale of 0 stops time-scaled motion and physics, but Update still runs, so Escape
        // keeps working while paused.
        Time.timeScale = 0f;
        AudioListener.pause = true;

        restartBtn.btnclick += RestartClick;
        resumeBtn.btnclick += ResumeClick;
        mainMenuBtn.btnclick += MainMenuClick;
        soundBtn.btnclick += SoundClick;

        sound = soundBtn.gameObject.GetComponent<UISprite>();
        soundButton = soundBtn.gameObject.GetComponent<UIButton>();
        if (AudioListener.volume == 0f)
        {
            sound.spriteName = "sound2";
            soundButton.normalSprite = "sound2";
        }
        else
        {
            sound.spriteName = "sound1";
            soundButton.normalSprite = "sound1";
        }
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Destroying the overlay resumes the game through OnDestroy.
            Destroy(this.gameObject);
        }
    }

    void OnDestroy()
    {
        Time.timeScale = m_ts;
        AudioListener.pause = false;
    }

    private void MainMenuClick(MyButton.Button button, Vector3 pointer)
    {
        SceneMainMenu();
    }
    private void MainMenuClick(GameObject go)
    {
        SceneMainMenu();
    }
    private void SceneMainMenu()
    {
        // Does not destroy this object itself, so the time scale comes back only if OnDestroy runs
        // when the scene unloads.
        Application.LoadLevel("Menu Home");
    }

    private void RestartClick(MyButton.Button button, Vector3 pointer)
    {
        Application.LoadLevel(Application.loadedLevel);
        // Destroying the overlay runs OnDestroy, which restores the time scale and audio for the
        // reloaded level.
        Destroy(this.gameObject);
    }
    private void RestartClick(GameObject go)
    {
        Application.LoadLevel(Application.loadedLevel);
        Destroy(this.gameObject);
    }

    private void ResumeClick(MyButton.Button button, Vector3 pointer)
    {
        Destroy(this.gameObject);
    }
    private void ResumeClick(GameObject go)
    {
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Any positive volume mutes and unmuting sets 1; only the GameObject overload also updates the
    /// sprite.
    /// </summary>
    private void SoundClick(ToggleButton toggle, MyButton.Button button, Vector3 pointer)
    {
        if (AudioListener.volume > 0f)
        {
            AudioListener.volume = 0f;
        }
        else
        {
            AudioListener.volume = 1f;
        }
    }
    private void SoundClick(GameObject go)
    {
        if (AudioListener.volume > 0f)
        {
            AudioListener.volume = 0f;
            sound.spriteName = "sound2";
            soundButton.normalSprite = "sound2";
        }
        else
        {
            AudioListener.volume = 1f;
            sound.spriteName = "sound1";
            soundButton.normalSprite = "sound1";
        }
    }

    private void RateClick(MyButton.Button button, Vector3 pointer)
    {
        // Opens the address set on the serialized m_rateURL field.
        Application.OpenURL(m_rateURL);
    }

    private void FacebookLikeClick(MyButton.Button button, Vector3 pointer)
    {
    }
    private void SoundOffClick(MyButton.Button button, Vector3 pointer)
    {
        // Sets full volume, while SoundOnClick below sets 0.
        AudioListener.volume = 1f;
    }
    private void SoundOnClick(MyButton.Button button, Vector3 pointer)
    {
        AudioListener.volume = 0f;
    }
}
