/*
 * Runs the home menu: Start wires two button sets to the same play and sound handlers, then sets
 * the sound toggle and sprite from the current listener volume. Sound is a global switch on
 * AudioListener.volume, 0 for off and 1 for on, with sprite "sound2" shown for off and "sound1"
 * for on. Escape first closes the cross-promotion bubble if it is open, and quits the app only
 * when no bubble is shown. Play goes through MenuHandler, so the mode menu can return here through
 * the history.
 */
using UnityEngine;
using AlbeTix.IxviRo;
using AlbeTix;

public partial class MenuMain : MonoBehaviour, IBXListener
{
    public MyButton.Button playBtn, soundBtn;
    UISprite sound;
    UIButton soundButton;

    public MyButton.Button m_play;
    public MyButton.Button m_scores;
    public ToggleButton m_sound;
    public MyButton.Button m_rate;
    public MyButton.Button m_likeFacebook;
    public MyButton.Button m_more;
    [SerializeField]
    private string m_moreURL;

    public AndroidJavaClass MJC;
    public AndroidJavaObject MJO;

    void Start()
    {
        Debug.Log("MenuMain-Start");
        ShowXTAFS();

        m_play.Click += PlayClick;
        m_scores.Click += ScoresClick;
        m_rate.Click += RateClick;
        m_likeFacebook.Click += LikeFacebookClick;
        m_more.Click += MoreClick;
        m_sound.Click += SoundClick;

        playBtn.btnclick += PlayClick;
        soundBtn.btnclick += SoundClick;

        sound = soundBtn.gameObject.GetComponent<UISprite>();
        soundButton = soundBtn.gameObject.GetComponent<UIButton>();
        // Only exactly 0 counts as muted; any other volume, such as 0.5, shows sound as on with
        // toggle state 0.
        if (AudioListener.volume == 0f)
        {
            m_sound.Toggle(1);
            sound.spriteName = "sound2";
            soundButton.normalSprite = "sound2";
        }
        else
        {
            m_sound.Toggle(0);
            sound.spriteName = "sound1";
            soundButton.normalSprite = "sound1";
        }
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Closing the bubble consumes the key press, so a second Escape is needed to quit.
            if (this.QuitCrosspromotion())
            {
                return;
            }

            this.Quit();
        }
    }

    private void PlayClick(MyButton.Button button, Vector3 pointer)
    {
        SceneModes();
    }
    private void PlayClick(GameObject go)
    {
        SceneModes();
    }

    /// <summary>
    /// Any positive volume mutes, so 0.5 becomes 0, and unmuting always restores full volume 1.
    /// This overload changes only the volume, while the GameObject overload also swaps the sprites.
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

    private void LikeFacebookClick(MyButton.Button button, Vector3 pointer)
    {
    }

    private void MoreClick(MyButton.Button button, Vector3 pointer)
    {
    }

    #region IBXListener methods
    /// <summary>
    /// Quits the application when the exit ad closes.
    /// </summary>
    public void onAdExitClosed()
    {
        Application.Quit();
    }

    public void onAdLoadClosed()
    {
    }

    public void onAdLoseClosed()
    {
    }

    public void onAdRewardedClosed()
    {
    }

    public void onAdWinClosed()
    {
    }
    #endregion IBXListener methods

    public void OnDestroy()
    {

        Debug.Log("MenuMain.OnDestroy()");
    }

    private void Quit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Returns true only if the cross-promotion manager exists and is in bubble mode, in which case
    /// it also exits that mode.
    /// </summary>
    private bool QuitCrosspromotion()
    {
        bool ret = false;

        if (AlbeTix.IxviRo.CrossPromotion.CrossPromotionManager.GetInstance() != null &&
            AlbeTix.IxviRo.CrossPromotion.CrossPromotionManager.GetInstance().isInBubbleMode)
        {
            AlbeTix.IxviRo.CrossPromotion.CrossPromotionManager.GetInstance().ExitBubbleMode();
            ret = true;
        }

        return ret;
    }


    private void RateClick(MyButton.Button button, Vector3 pointer)
    {
    }
    private void ScoresClick(MyButton.Button button, Vector3 pointer)
    {
        return;
    }

    private void SceneModes()
    {
        MenuHandler.GetInstance().LoadScene("Menu Modes");
    }
}
