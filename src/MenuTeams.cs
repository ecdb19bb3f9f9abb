/*
 * Runs the team-selection menu. Start hooks two sets of buttons to the same back, play and store
 * handlers: the MyButton.Button Click events and a second set reached through btnclick. It also
 * sets the three powerup toggles from the store's bought and equipped state, and it may spawn a
 * rate prompt. While that prompt instance exists, every handler does nothing, Escape is ignored
 * and both team displays are disabled. Play resolves the two selected teams through the
 * Market.Store singleton and destroys the persistent background music before loading the loading
 * scene. If the teams fail ValidTeams, it shows at most one invalid-teams prompt instead.
 */
using UnityEngine;

public class MenuTeams : MonoBehaviour
{
    public MyButton.Button  m_back;
    public MyButton.Button  m_play;
    public MyButton.Button  m_store;

    public ToggleButton     m_curve;
    public ToggleButton     m_power;
    public ToggleButton     m_points;

    public TeamDisplay      m_team;
    public TeamDisplay      m_oponent;

    /// <summary>
    /// Prefab that PlayClick instantiates when the chosen teams fail ValidTeams.
    /// </summary>
    public PromptTeamsInvalid m_teamsInvalid;

    /// <summary>
    /// Prefab spawned in Start when Configuration asks for the rate prompt.
    /// </summary>
    [SerializeField] private GameObject m_rateUIPRFB = null; 
	/// <summary>
	/// Non-null while the rate prompt is on screen, and every input handler checks it. Unity's
	/// overloaded == reports a destroyed object as null, so input resumes once the prompt destroys
	/// itself.
	/// </summary>
	private GameObject m_rateUInstance = null; 
	

    #region External Callback Functionality

    /// <summary>
    /// Second set of buttons. Their btnclick events reach the same actions through the
    /// GameObject-parameter overloads below.
    /// </summary>
    public MyButton.Button backBtn;
    public MyButton.Button playbtn;
    public MyButton.Button storeBtn;

    #endregion


    private void Start()
    {
        m_back.Click    += new MyButton.Button.ClickHandler(BackClick);
        m_play.Click    += new MyButton.Button.ClickHandler(PlayClick);
        m_store.Click   += new MyButton.Button.ClickHandler(StoreClick);

        m_power.Click   += new ToggleButton.ClickHandler(PowerClick);
        m_points.Click  += new ToggleButton.ClickHandler(PointsClick);
        m_curve.Click   += new ToggleButton.ClickHandler(CurveClick);


        #region External

        // The compiler picks the handler overload whose signature matches the btnclick delegate,
        // so each of these uses a different method from the Click subscriptions above.
        backBtn.btnclick += BackClick;
        playbtn.btnclick += PlayClick;
        storeBtn.btnclick += StoreClick;

        #endregion


        #region External NGUI

        // Switched off for all three toggles. The shown state is then set only by the explicit
        // Toggle calls below and in the click handlers.
        m_power.ClickToggleEnabled = false;
        m_points.ClickToggleEnabled = false;
        m_curve.ClickToggleEnabled = false;

        // Toggle state mapping used throughout: 0 means equipped, 1 means bought but not equipped,
        // 2 means not bought. If FindPowerup returns null, the toggle is left as the scene set it.
        Market.PowerupTicket power = Market.Store.GetInstance().FindPowerup(PowerupIds.Power);
        if (power != null)
        {
            if (power.IsBought())
            {
                if (Market.Store.GetInstance().IsEquipped(power))
                {
                    m_power.Toggle(0);
                }
                else
                {
                    m_power.Toggle(1);
                }
            }
            else
            {
                // An unbought powerup shows state 2 and its ToggleButton component is disabled.
                m_power.Toggle(2);
                m_power.enabled = false;
            }
        }

        Market.PowerupTicket curve = Market.Store.GetInstance().FindPowerup(PowerupIds.Curve);
        if (curve != null)
        {
            if (curve.IsBought())
            {
                if (Market.Store.GetInstance().IsEquipped(curve))
                {
                    m_curve.Toggle(0);
                }
                else
                {
                    m_curve.Toggle(1);
                }
            }
            else
            {
                m_curve.Toggle(2);
                m_curve.enabled = false;
            }
        }

        Market.PowerupTicket points = Market.Store.GetInstance().FindPowerup(PowerupIds.Points);
        if (points != null)
        {
            if (points.IsBought())
            {
                if (Market.Store.GetInstance().IsEquipped(points))
                {
                    m_points.Toggle(0);
                }
                else
                {
                    m_points.Toggle(1);
                }
            }
            else
            {
                m_points.Toggle(2);
                m_points.enabled = false;
            }
        }
        #endregion

        // The prompt is created after the toggles are set, so m_rateUInstance is already non-null
        // for the first Update.
        if (Configuration.GetInstance().ShouldShowRate())
        {
            m_rateUInstance = Instantiate(m_rateUIPRFB) as GameObject;
        }
    }

    private void Update()
    {
        // Runs every frame, so both displays come back on in the frame after the rate prompt is
        // destroyed.
        m_team.enabled    = m_rateUInstance == null;
        m_oponent.enabled = m_rateUInstance == null;

		// Escape goes to the same scene BackClick loads, but calls Application.LoadLevel directly
		// instead of going through SceneModes.
		if(m_rateUInstance == null && Input.GetKeyUp(KeyCode.Escape))
		{
			Application.LoadLevel("Menu Modes");
		}
    }

    /// <summary>
    /// Handler for MyButton.Button.Click. The GameObject overload below does the same work and adds
    /// log lines.
    /// </summary>
    private void PlayClick(MyButton.Button button, Vector3 pointer)
    {
        if(m_rateUInstance == null)
        {
			if(ValidTeams())
			{
	            // Team and Oponent are looked up again by the selected names. ValidTeams has just
	            // confirmed that both exist and are bought.
	            Market.Store.GetInstance().Team = Market.Store.GetInstance().FindTeam(m_team.TeamSelected);
	            Market.Store.GetInstance().Oponent = Market.Store.GetInstance().FindTeam(m_oponent.TeamSelected);
	
	            if(MusicBackground.GetInstance() != null)
	            {
	                // The music object survives scene loads through DontDestroyOnLoad, so it has
	                // to be destroyed here or it would keep playing into the match.
	                Destroy(MusicBackground.GetInstance().gameObject);
	            }
	
	            Application.LoadLevel("Menu Loading");
			}
			else if(FindObjectOfType<PromptTeamsInvalid>() == null)
            {
                // Reached only when no PromptTeamsInvalid exists in the scene, so repeated taps on
                // Play stack no more than one prompt.
                Instantiate(m_teamsInvalid);
            }
		}
    }

    /// <summary>
    /// Overload for the btnclick buttons. Its flow is identical to the Click version above.
    /// </summary>
    private void PlayClick(GameObject go)
    {
        if(m_rateUInstance == null)
        {
            if(ValidTeams())
            {
                Debug.Log("有效的选择,允许游戏");
                Market.Store.GetInstance().Team = Market.Store.GetInstance().FindTeam(m_team.TeamSelected);
                Market.Store.GetInstance().Oponent = Market.Store.GetInstance().FindTeam(m_oponent.TeamSelected);
    
                if(MusicBackground.GetInstance() != null)
                {
                    Destroy(MusicBackground.GetInstance().gameObject);
                }
                Application.LoadLevel("Menu Loading");
            }
            else if(FindObjectOfType<PromptTeamsInvalid>() == null)
            {
                Debug.Log("无效的选择,拒绝游戏");
                Instantiate(m_teamsInvalid);
            }
        }
    }

    /// <summary>
    /// Returns true only when both displays are assigned, both selected names resolve to a
    /// TeamTicket, and both tickets are bought. If any of these fails, it returns false.
    /// </summary>
    private bool ValidTeams()
    {
        bool valid = false;
        if (m_team != null && m_oponent != null)
        {
            Market.TeamTicket player    = Market.Store.GetInstance().FindTeam(m_team.TeamSelected);
            Market.TeamTicket oponent   = Market.Store.GetInstance().FindTeam(m_oponent.TeamSelected);

            if (player != null &&
                oponent != null &&
                player.IsBought() &&
                oponent.IsBought())
            {
                valid = true;
            }
        }

        return valid;
    }

    /// <summary>
    /// The back handlers only load "Menu Modes" when no rate prompt is showing.
    /// </summary>
    private void BackClick(MyButton.Button button, Vector3 pointer)
    {
        if(m_rateUInstance == null)
        {
            SceneModes();
        }
    }

    private void BackClick(GameObject go)
    {
        if(m_rateUInstance == null)
        {
            SceneModes();
        }
    }

    private void SceneModes()
    {
        Application.LoadLevel("Menu Modes");
    }

    private void StoreClick(MyButton.Button button, Vector3 pointer)
    {
        if(m_rateUInstance == null)
        {
            SceneStore();
        }
    }

    private void StoreClick(GameObject go)
    {
        if(m_rateUInstance == null)
        {
            SceneStore();
        }
    }

    /// <summary>
    /// Unlike SceneModes, this loads through MenuHandler.LoadScene rather than calling
    /// Application.LoadLevel.
    /// </summary>
    private void SceneStore()
    {
        MenuHandler.GetInstance().LoadScene("Menu Store");
    }

    /// <summary>
    /// An equipped powerup is unequipped and shows state 1 only if Unequip succeeds; if Unequip
    /// fails, the shown state is left unchanged. An unequipped one shows 0 if Equip succeeds and 1
    /// if it fails. PowerClick and CurveClick follow the same rules for their powerups.
    /// </summary>
    private void PointsClick(ToggleButton toggle, MyButton.Button button, Vector3 pointer)
    {
        if(m_rateUInstance == null)
        {
            Market.PowerupTicket points = Market.Store.GetInstance().FindPowerup(PowerupIds.Points);
            if (points != null)
            {
                if (Market.Store.GetInstance().IsEquipped(points))
                {
                    if (Market.Store.GetInstance().Unequip(points))
                    {
                        toggle.Toggle(1);
                    }
                }
                else if (Market.Store.GetInstance().Equip(points))
                {
                    toggle.Toggle(0);
                }
                else
                {
                    toggle.Toggle(1);
                }
            }
        }
    }

    /// <summary>
    /// Uses an early return for the rate-prompt check, but the outcome is the same as PointsClick.
    /// </summary>
    private void PowerClick(ToggleButton toggle, MyButton.Button button, Vector3 pointer)
    {
        if(m_rateUInstance != null)
            return;
        Market.PowerupTicket power = Market.Store.GetInstance().FindPowerup(PowerupIds.Power);
        if (power != null)
        {
            if (Market.Store.GetInstance().IsEquipped(power))
            {
                if (Market.Store.GetInstance().Unequip(power))
                {
                    toggle.Toggle(1);
                }
            }
            else if (Market.Store.GetInstance().Equip(power))
            {
                toggle.Toggle(0);
            }
            else
            {
                toggle.Toggle(1);
            }
        }
    }

    private void CurveClick(ToggleButton toggle, MyButton.Button button, Vector3 pointer)
    {
        if(m_rateUInstance == null)
        {
            Market.PowerupTicket curve = Market.Store.GetInstance().FindPowerup(PowerupIds.Curve);
            if (curve != null)
            {
                if (Market.Store.GetInstance().IsEquipped(curve))
                {
                    if (Market.Store.GetInstance().Unequip(curve))
                    {
                        toggle.Toggle(1);
                    }
                }
                else if (Market.Store.GetInstance().Equip(curve))
                {
                    toggle.Toggle(0);
                }
                else
                {
                    toggle.Toggle(1);
                }
            }
        }
    }
}
