/*
 * Drives a horizontal team picker. Start records the screen position of a centre marker and resets
 * the scroll. It also shows each team's lock object unless the store reports that team's ticket as
 * bought. Every frame, Update finds the first team whose screen x lies within distance of that
 * centre; if that team changed, it becomes current and its name is shown. Next clicks either
 * spring the scroll panel one item further or tween this object to the next team, wrapping around.
 * TeamSelected returns the id of the current team.
 */
using MyButton;
using System;
using UnityEngine;

public class TeamDisplay : MonoBehaviour
{
    public GUIText m_name;

    public MyButton.Button m_next;

    [Range(0f, 1f)]
    public float m_minimunDrag;

    public Rect m_touchArea;

    public TeamIds m_defaultTeam;

    public GUITeam[] m_teams;
    public Transform scrollTf;
    public GameObject CenterOn;
    public Vector3 centerPos;
    public Camera uicamera;

    /// <summary>
    /// Half-width, in screen pixels, of the band around centerPos in which a team counts as
    /// centred.
    /// </summary>
    public float distance;
    /// <summary>
    /// Spacing between teams along the scroll; the panel offset for index n is -n × itemWidth.
    /// </summary>
    public float itemWidth;
    public int curIndex;

    public MyButton.Button nextBtn;

    public UILabel nameLabel;

    private Vector3 m_previousPointer;

    private Vector3 m_pointerDown;

    private Vector3 m_initialPosition;

    private bool m_dragging;

    private int m_selected;
    private void Start()
    {
        // The marker is zeroed locally first, so centerPos is its screen point with the scroll at
        // its origin.
        CenterOn.transform.localPosition = Vector3.zero;
        centerPos = uicamera.WorldToScreenPoint(CenterOn.transform.position);
        scrollTf.localPosition = Vector3.zero;
        m_initialPosition = transform.position;
        curIndex = 0;
        m_selected = 0;
        
        // 角色解锁
        for (int i = 0; i < this.m_teams.Length; i++)
        {
            GUITeam team = this.m_teams[i];
            Market.TeamTicket teamTicket = Market.Store.GetInstance().FindTeam(team.m_teamId);
            GameObject lockObj = team.lockObj;
            if (lockObj != null)
            {
                // A team with no store ticket stays locked, as does one whose ticket is not yet
                // bought.
                if (teamTicket == null)
                {
                    lockObj.SetActive(true);
                }
                else
                {
                    if (teamTicket.IsBought())
                    {
                        lockObj.SetActive(false);
                    }
                    else
                    {
                        lockObj.SetActive(true);
                    }
                }
            }
        }

        if (nextBtn != null)
        {
            // Subscribes the NextClick overload that takes the GameObject.
            nextBtn.btnclick += new MyButton.Button.ButtonClickDele(NextClick);
        }
    }

    void Update()
    {
        for (int i=0; i< m_teams.Length; i++)
        {
            Vector3 objPos = uicamera.WorldToScreenPoint(m_teams[i].teamObj.transform.position);
            // Example: with centerPos.x at 400 and distance at 50, any team between 350 and 450 px
            // counts as centred, and the first one in array order wins.
            if(objPos.x <= centerPos.x + distance && objPos.x >= centerPos.x - distance)
            {
                // 找到中心的item
                if(i==m_selected)
                {
                    // When the same team stays centred, the label is left untouched.
                    break;
                }
                else
                {
                    curIndex = i;
                    m_selected = i;
                    nameLabel.text = m_teams[i].m_name;
                    break;
                }
            }
        }
        
    }

    void NextClick(MyButton.Button button, Vector3 pointer)
    {
        // Wraps from the last team back to index 0.
        if((m_selected + 1) >= m_teams.Length)
            DisplayTeam(0);
        else
            DisplayTeam(m_selected + 1);
    }

    void NextClick(GameObject go)
    {

        // On the last team the panel springs back to offset 0; otherwise it moves one itemWidth
        // left, so curIndex 2 with itemWidth 300 targets x = -900.
        if (curIndex >= m_teams.Length-1)
        {
            SpringPanel.Begin(scrollTf.gameObject, new Vector3(0, 0, 0), 8.0f);
        }
        else
        {
            SpringPanel.Begin(scrollTf.gameObject, new Vector3(-(curIndex + 1) * itemWidth, 0, 0), 8.0f);
        }
    }

    private void DisplayTeam(TeamIds id)
    {
        // The loop does not stop at the first match, so with duplicate ids the last matching index
        // ends up selected.
        for (int i = 0; i < this.m_teams.Length; i++)
        {
            if (this.m_teams[i].m_teamId == id)
            {
                this.DisplayTeam(i);
            }
        }
    }

    private void DisplayTeam(int index)
    {
        // Out-of-range indices are ignored and the selection stays as it was.
        if (index >= 0 && index < this.m_teams.Length)
        {
            GUITeam team = this.m_teams[index];
            // Moving this object by the negative of the team's local offset brings that team's
            // texture to where the picker started.
            Vector3 targetPosition = this.m_initialPosition - team.m_texture.transform.localPosition;
            iTween.MoveTo(
                base.gameObject, 
                iTween.Hash(new object[] { "position", targetPosition, "time", 0.25f, "easetype", iTween.EaseType.easeOutExpo })
            );
            if (this.m_name != null)
            {
                this.m_name.text = team.m_name;
            }
            this.m_selected = index;
        }
    }

    public TeamIds TeamSelected
    {
        get
        {
            // Reads m_selected, which both Update and DisplayTeam set, so it reflects whichever
            // ran last.
            return this.m_teams[this.m_selected].m_teamId;
        }
    }
}
