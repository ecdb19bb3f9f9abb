/*
 * Scroll list of powerups built on ScrollContainer. SelectedPowerup maps the base class's
 * SelectedIndex into m_powerups.
 */
using UnityEngine;

public class PowerupScroll : ScrollContainer
{
    [SerializeField] private PowerupIds[] m_powerups;
    [SerializeField] private GUIText m_name;
    [SerializeField] private ToggleButton m_buy;

    /// <summary>
    /// SelectedIndex must lie inside m_powerups, or the array access throws.
    /// </summary>
    public PowerupIds SelectedPowerup
    {
        get
        {
            return m_powerups[SelectedIndex];
        }
    }

    protected override void ContainerStart()
    {
        base.ContainerStart();
    }

    /// <summary>
    /// After the base display runs, it looks up the ticket for this entry. The buy button is hidden
    /// once the powerup is bought, and the ticket's Name is written to the label.
    /// </summary>
    protected override void DisplayObject(int index)
    {
        base.DisplayObject(index);

        Market.PowerupTicket ticket = Market.Store.GetInstance().FindPowerup(m_powerups[index]);
        if (ticket.IsBought())
        {
            buyBtn.gameObject.SetActive(false);
        }
        else
        {
            buyBtn.gameObject.SetActive(true);
        }
        nameLabel.text = ticket.Name;
    }
}
