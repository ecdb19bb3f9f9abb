/*
 * Tests the teams menu: picking teams and playing, equipping power-ups through their toggles,
 * leaving by buttons or Escape, and a rate prompt that blocks the menu in a later session. The
 * Store singleton is prepared by giving items to it before the menu is built.
 */
using System.Linq;
using Market;
using UnityEngine;
using Xunit;

public class TeamMenuTests : Menus
{
    [Fact]
    public void PlayWithBoughtTeamsKeepsThemInTheStoreAndOpensLoading()
    {
        Boot();
        Store store = Store.GetInstance();
        // Giving Spain before the menu is built means it is already owned when the menu reads the
        // store.
        store.Give(store.FindTeam(TeamIds.Spain), 1);
        MenuTeams menu = Teams();
        Engine.Frame();
        // Only the third lock is active: the first team and Spain are owned.
        Assert.Equal(new[] { false, false, true }, menu.m_oponent.m_teams.Select(t => t.lockObj.activeSelf));

        Click(menu.m_oponent, "nextBtn");
        Engine.Run(1.5f);
        Assert.Equal((TeamIds.Spain, "Spain"), (menu.m_oponent.TeamSelected, menu.m_oponent.nameLabel.text));
        Click(menu, "playbtn");
        Engine.Frame();
        Assert.Equal("Menu Loading", Application.loadedLevelName);
        Assert.Equal((TeamIds.Brazil, TeamIds.Spain), (store.Team.TeamId, store.Oponent.TeamId));
    }

    [Fact]
    public void PlayWithAnUnboughtOpponentGivesOnePromptAndStays()
    {
        Boot();
        MenuTeams menu = Teams();
        Engine.Frame();
        Click(menu.m_oponent, "nextBtn");
        Engine.Run(1.5f);
        Click(menu, "playbtn");
        Engine.Frame();
        // After clicking both play buttons there is still a single prompt, and the level stays
        // Main.
        Click(menu, "m_play");
        Engine.Frame();
        Assert.Single(Object.FindObjectsOfType<PromptTeamsInvalid>());
        Assert.Equal("Main", Application.loadedLevelName);
    }

    [Fact]
    public void AToggleLeftToItselfShowsOnlyItsFirstButton()
    {
        Toggle("Lone");
        Engine.Frame();
        Assert.Equal(new[] { true, false, false }, new[] { "Lone 0", "Lone 1", "Lone 2" }.Select(n => GameObject.Find(n) != null));
    }

    [Fact]
    public void ABoughtPowerupEquipsAndUnequipsWithItsToggleAnUnboughtOneCannot()
    {
        Boot();
        Store store = Store.GetInstance();
        PowerupTicket power = store.FindPowerup(PowerupIds.Power);
        store.Give(power, 1);
        MenuTeams menu = Teams();
        Engine.Frame();
        // A bought but unequipped power-up sits at index 1; each click toggles it to equipped at 0
        // and back again.
        Assert.Equal(1, menu.m_power.CurrentIndex);
        Click(menu.m_power);
        Assert.Equal((true, 0), (store.IsEquipped(power), menu.m_power.CurrentIndex));
        Click(menu.m_power);
        Assert.Equal((false, 1), (store.IsEquipped(power), menu.m_power.CurrentIndex));

        // Curve is not bought, so its toggle stays at 2 and a click changes neither the equip
        // state nor the index.
        Assert.Equal(2, menu.m_curve.CurrentIndex);
        Click(menu.m_curve);
        Assert.Equal((false, 2), (store.IsEquipped(store.FindPowerup(PowerupIds.Curve)), menu.m_curve.CurrentIndex));
    }

    [Fact]
    public void StoreOpensTheStoreBackAndEscapeOpenModes()
    {
        Boot();
        Engine.RegisterLevel("Menu Teams", () => Teams());
        foreach ((string button, string level) in new[] { ("storeBtn", "Menu Store"), ("m_store", "Menu Store"),
                                                          ("backBtn", "Menu Modes"), ("m_back", "Menu Modes"), (null, "Menu Modes") })
        {
            Engine.LoadLevel("Menu Teams");
            Engine.Frame();
            if (button == null)
                Engine.KeyUp(KeyCode.Escape);
            else
                Click(Object.FindObjectOfType<MenuTeams>(), button);
            Engine.Frame();
            // The button name is compared along with the level so a failure shows which exit went
            // wrong; null stands for Escape.
            Assert.Equal((button, level), (button, Application.loadedLevelName));
        }
    }

    [Fact]
    public void OnTheFourthSessionTheRatePromptOpensAndTheMenuIgnoresClicksUntilItIsGone()
    {
        for (int session = 1; session < 4; session++)
        {
            NextSession();
            Teams();
            Engine.Frame();
            Assert.Null(Object.FindObjectOfType<UIRate>());
        }
        NextSession();
        Store store = Store.GetInstance();
        PowerupTicket power = store.FindPowerup(PowerupIds.Power);
        store.Give(power, 1);
        MenuTeams menu = Teams();
        Engine.Frame();
        Assert.NotNull(Object.FindObjectOfType<UIRate>());

        // While the rate prompt is open, Play, Store and the power-up toggle do nothing; Escape
        // then closes the prompt and the level stays Main.
        Click(menu, "playbtn");
        Click(menu, "storeBtn");
        Click(menu.m_power);
        Engine.Frame();
        Engine.KeyUp(KeyCode.Escape);
        Engine.Frame();
        Assert.Equal(("Main", false), (Application.loadedLevelName, store.IsEquipped(power)));
        Assert.Null(Object.FindObjectOfType<UIRate>());
        // One more frame later the menu responds again, and Play loads Menu Loading.
        Engine.Frame();
        Click(menu, "playbtn");
        Engine.Frame();
        Assert.Equal("Menu Loading", Application.loadedLevelName);
    }
}
