/*
 * Ties a scroll container to a list of team ids. Showing an index looks up that team's store
 * ticket, shows the buy button only while the ticket is unbought, and shows the ticket name.
 * SelectedTeam maps the selected index to a team id.
 */
using Market;
using UnityEngine;

public class TeamScroll : ScrollContainer
{
	[SerializeField]
	private TeamIds[] m_teams;

	[SerializeField]
	private GUIText m_name;

	[SerializeField]
	private ToggleButton m_buy;

	public TeamIds SelectedTeam
	{
		get
		{
			return this.m_teams[base.SelectedIndex];
		}
	}

	protected override void ContainerStart()
	{
		base.ContainerStart();
	}

	protected override void DisplayObject(int index)
	{
		base.DisplayObject(index);
		TeamTicket teamTicket = Store.GetInstance().FindTeam(this.m_teams[index]);
		if (teamTicket.IsBought())
		{
			this.buyBtn.gameObject.SetActive(false);
		}
		else
		{
			this.buyBtn.gameObject.SetActive(true);
		}
		nameLabel.text = teamTicket.Name;
	}
}
