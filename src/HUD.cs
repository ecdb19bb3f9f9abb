using MyButton;
using UnityEngine;
using System;

[RequireComponent(typeof(AudioSource))]
public class HUD : MonoBehaviour {

    public AudioClip m_clock;

	public GUIText m_time;
	public GUIText m_score;
	public GUIText m_highScore;
	public GUIText m_target;
	public GUIText m_ball;

        
	public Button m_pause;
	public GameObject pauseObj;
	public MenuPause m_pauseGUI;
    // MiniJuego
    public UILabel timeLabel;
    public UILabel scoreLabel;
    public UILabel highScoreLabel;
    public UILabel targetLabel;
    public UILabel ballLabel;
    private UIRoot root;

    public Button pauseBtn;

    void Awake()
    {
        // Needs a scene object named UI Root with a UIRoot component; pause menus are parented
        // under it.
        root = GameObject.Find("UI Root").GetComponent<UIRoot>();
    }

	void Start () {
		// pauseObj must carry a MenuPause component; it is also the object cloned on every pause.
		m_pauseGUI = pauseObj.GetComponent<MenuPause>();

        if (pauseBtn != null)
            pauseBtn.btnclick += PauseClick;
	}

	void Update () {
        // Escape is ignored while a UIContinue exists.
        UIContinue p = UIContinue.FindObjectOfType<UIContinue>();
        if (Input.GetKeyUp(KeyCode.Escape) && p == null)
        {
            pause();
        }
    }
    
    void OnPointerDown(Vector3 position) {}
    void OnPointerMove(Vector3 position) {}
    void OnPointerUp(Vector3 position) {}

    private void PauseClick(Button button, Vector3 pointer) {
        pause();
    }
    private void PauseClick(GameObject go) {
        pause();
    }

    private void pause() {

        // The interstitial is requested on every pause attempt, even when no new menu is created
        // below.
        CytarenSdk.Instance.ShowInterstitial();
        UIContinue p = UIContinue.FindObjectOfType<UIContinue>();
        // At most one pause menu: none is spawned while a UIContinue or a MenuPause already
        // exists.
        if (p == null && FindObjectOfType<MenuPause>() == null)
        {
            GameObject pauseObjMini = Instantiate(pauseObj) as GameObject;
            pauseObjMini.transform.SetParent(root.transform);
            // SetParent keeps the world scale by default; resetting the local scale makes the menu
            // take the UI root's scaling.
            pauseObjMini.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Muestra el GUIText de pausa.
    /// </summary>
    /// <param name="enabled">Si es <c>true</c> muestra el boton; en caso contrario <c>false</c>.</param>
    public void SetPauseButtonEnabled(bool enabled) {
        m_pause.gameObject.SetActive(enabled);
    }


    /// <summary>
    /// Muestra el tiempo restante.
    /// </summary>
    /// <param name="seconds">Segundos restantes.</param>
    public void DisplayTime(float seconds) {

        // Adds the seconds to midnight and prints minutes and seconds, so 75.4 shows 01:15; an
        // hour or more wraps, so 3700 shows 01:40.
        timeLabel.text = DateTime.Today.Add(TimeSpan.FromSeconds(seconds)).ToString("mm:ss");

        // The clock loops during the last ten seconds. At zero it stops only if the clock clip is
        // loaded, and above ten it stops only a running clock, leaving other clips alone.
        if (seconds <= 10) {
            if (seconds <= 0) {
                if (audio.clip == m_clock)
                    audio.Stop();
            } else if (!audio.isPlaying) {
                audio.clip = m_clock;
                audio.loop = true;
                audio.Play();
            }
        } else if (audio.isPlaying && audio.clip == m_clock) {
            audio.Stop();
        }
    }

    /// <summary>
    /// Muestra la puntuacion.
    /// </summary>
    /// <param name="score">Puntuacion.</param>
    public void DisplayScore(int score) {
        scoreLabel.text = score.ToString();
    }

    /// <summary>
    /// Muestra el record.
    /// </summary>
    /// <param name="score">Record.</param>
    public void DisplayHighScore(int score) {
        highScoreLabel.text = score.ToString();
    }

    /// <summary>
    /// Muestra el numero de objetivos conseguidos.
    /// </summary>
    /// <param name="target">Numero de objetivos.</param>
    public void DisplayTarget(int target) {
        targetLabel.text = target.ToString();
    }

    /// <summary>
    /// Muestra el numero de balones restantes.
    /// </summary>
    /// <param name="ball">Numero de balones restantes.</param>
    public void DisplayBall(int ball)
    {
        ballLabel.text = ball.ToString();
    }
}
