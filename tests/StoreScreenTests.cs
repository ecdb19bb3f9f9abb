/*
 * Plays through purchases in the store level that StoreScreen builds, with billing either left
 * unpaid or forced to succeed through OpenIAB.testPaid. Each test opens the store from the teams
 * menu, acts through button clicks, and checks the Store's items, the buy-or-bought index of each
 * toggle and the product names shown in prompt copies.
 */
using System.Collections.Generic;
using System.Linq;
using Market;
using UnityEngine;
using Xunit;

public class StoreScreenTests : EngineTest
{
    /// <summary>Boots, waits for the home menu, then opens the teams menu and the store from it.</summary>
    private static MenuStore OpenStore()
    {
        Boot();
        Engine.Run(3.1f);
        // Registered before loading so that the store level name builds the scene in code; the
        // teams menu is opened first, giving Escape and Back a scene to return to.
        Engine.RegisterLevel("Menu Store", StoreScreen.Build);
        MenuHandler.GetInstance().LoadScene("Menu Teams");
        Engine.Frame();
        MenuHandler.GetInstance().LoadScene("Menu Store");
        Engine.Frame();
        Engine.Frame();
        return Object.FindObjectOfType<MenuStore>();
    }

    private static void Next(ScrollContainer scroll)
    {
        Engine.Click(scroll.nextBtn.gameObject);
        // 1.5 s lets the scroll finish centring on the next item before its selection is read.
        Engine.Run(1.5f);
    }

    private static string[] Prompts(string name)
    {
        // Both prompt kinds share the PromptBuy type, so copies are told apart by clone name, and
        // the product text of each is returned.
        return Object.FindObjectsOfType<PromptBuy>().Where(p => p.name == name + "(Clone)")
            .Select(p => p.Product.text).ToArray();
    }

    [Fact]
    public void UnpaidTeamBuyShowsTheFailPromptAndGivesNothing()
    {
        MenuStore menu = OpenStore();
        Next(menu.m_teams);
        Assert.Equal(TeamIds.Spain, menu.m_teams.SelectedTeam);
        Assert.Equal("Spain", menu.m_teams.nameLabel.text);
        Assert.True(menu.teamBuyBtn.gameObject.activeSelf);

        Engine.Click(menu.teamBuyBtn.gameObject);
        Engine.Frame();
        Assert.Single(Prompts("Prompt Buy Fail"));
        Assert.Empty(Prompts("Prompt Buy"));
        Assert.False(Store.GetInstance().FindTeam(TeamIds.Spain).IsBought());
        // Index 0 means the toggle still shows its buy button.
        Assert.Equal(0, menu.m_teamBuy.CurrentIndex);

        // Two more steps wrap past Italy to Brazil, which is owned, so the buy button is hidden
        // and the toggle shows bought.
        Next(menu.m_teams);
        Next(menu.m_teams);
        Assert.Equal(TeamIds.Brazil, menu.m_teams.SelectedTeam);
        Assert.False(menu.teamBuyBtn.gameObject.activeSelf);
        Assert.Equal(1, menu.m_teamBuy.CurrentIndex);
    }

    [Fact]
    public void PaidTeamIsGivenNamedInThePromptAndConsumed()
    {
        MenuStore menu = OpenStore();
        List<string> consumed = new List<string>();
        // Collects consumed SKUs; the handler is removed in finally so that it does not stay
        // attached to the static event after this test.
        System.Action<OnePF.Purchase> onConsumed = p => consumed.Add(p.Sku);
        OnePF.OpenIABEventManager.consumePurchaseSucceededEvent += onConsumed;
        try
        {
            OnePF.OpenIAB.testPaid = true;
            Next(menu.m_teams);
            Engine.Click(menu.m_teamBuyEnabled.gameObject);
            Engine.Frame();
        }
        finally
        {
            OnePF.OpenIABEventManager.consumePurchaseSucceededEvent -= onConsumed;
        }
        Assert.True(Store.GetInstance().FindTeam(TeamIds.Spain).IsBought());
        Assert.Equal(new[] { "Spain" }, Prompts("Prompt Buy"));
        Assert.Empty(Prompts("Prompt Buy Fail"));
        Assert.Equal(new[] { "team.spain" }, consumed);
        Assert.Equal(1, menu.m_teamBuy.CurrentIndex);
    }

    [Fact]
    public void APaidTeamShowsBoughtAtOnceAndALaterPurchaseGivesOnlyItsOwnItem()
    {
        MenuStore menu = OpenStore();
        Store store = Store.GetInstance();
        OnePF.OpenIAB.testPaid = true;
        Next(menu.m_teams);
        Engine.Click(menu.teamBuyBtn.gameObject);
        // No frame runs after the click, so the button is already hidden by the time the click
        // returns.
        Assert.False(menu.teamBuyBtn.gameObject.activeSelf);

        // A Buy on a team that is bought already (or has no billing id) buys nothing and waits.
        store.Buy(new TransactionIAP(store.FindTeam(TeamIds.Spain), true));
        store.Buy(new TransactionIAP(store.FindTeam(TeamIds.Brazil), true));
        Engine.Click(menu.m_removeAdsEnabled.gameObject);
        Engine.Frame();
        // Quantities stay at 1 and only Remove Ads and Spain produce prompts, so the later Remove
        // Ads purchase did not complete the waiting Buy calls.
        Assert.Equal(1f, store.FindTeam(TeamIds.Spain).Quantity);
        Assert.Equal(1f, store.FindTeam(TeamIds.Brazil).Quantity);
        Assert.Equal(new[] { "Remove Ads", "Spain" }, Prompts("Prompt Buy").OrderBy(s => s));
    }

    [Fact]
    public void PaidPowerupRemoveAdsAndUnlockAllAreGivenAndShownBought()
    {
        MenuStore menu = OpenStore();
        Store store = Store.GetInstance();
        OnePF.OpenIAB.testPaid = true;
        Next(menu.m_powerups);
        Assert.Equal("Curve", menu.m_powerups.nameLabel.text);
        Engine.Click(menu.powerBuyBtn.gameObject);
        Assert.False(menu.powerBuyBtn.gameObject.activeSelf);
        Engine.Click(menu.m_removeAdsEnabled.gameObject);
        Engine.Frame();
        Assert.True(store.IsEquipped(store.FindPowerup(PowerupIds.Curve)));
        Assert.False(store.FindPowerup(PowerupIds.Power).IsBought());
        Assert.True(store.RemoveAds.IsBought());
        // In order: power-up toggle, Remove Ads and Unlock All; only the first two have been
        // bought so far.
        Assert.Equal(new[] { 1, 1, 0 }, new[] { menu.m_powerupBuy.CurrentIndex, menu.m_removeAds.CurrentIndex, menu.m_unlockAll.CurrentIndex });

        Engine.Click(menu.unlockAllBtn.gameObject);
        Engine.Frame();
        // Passes the item id as the message, so a failure names the item that is not bought.
        Assert.All(store.UnlockAll.Items, t => Assert.True(t.IsBought(), t.Id));
        Assert.Equal(1, menu.m_unlockAll.CurrentIndex);
        Assert.Equal(new[] { "Curve", "Remove Ads", "Unlock All" }, Prompts("Prompt Buy").OrderBy(s => s));
        Assert.Empty(Prompts("Prompt Buy Fail"));
    }

    [Fact]
    public void EscapeAndBackReturnToThePreviousSceneAndPlayOpensModes()
    {
        OpenStore();
        Engine.KeyUp(KeyCode.Escape);
        Engine.Frame();
        Assert.Equal("Menu Teams", Application.loadedLevelName);

        MenuHandler.GetInstance().LoadScene("Menu Store");
        Engine.Run(0.1f);
        // Looked up again after each load because the earlier MenuStore belonged to the level that
        // was unloaded.
        Engine.Click(Object.FindObjectOfType<MenuStore>().backBtn.gameObject);
        Engine.Frame();
        Assert.Equal("Menu Teams", Application.loadedLevelName);

        MenuHandler.GetInstance().LoadScene("Menu Store");
        Engine.Run(0.1f);
        Engine.Click(Object.FindObjectOfType<MenuStore>().playBtn.gameObject);
        Engine.Frame();
        Assert.Equal("Menu Modes", Application.loadedLevelName);
        // Going back from Modes reaches the store, so the store was recorded as the previous
        // scene.
        MenuHandler.GetInstance().LoadPrevScene();
        Engine.Frame();
        Assert.Equal("Menu Store", Application.loadedLevelName);
    }

    [Fact]
    public void AFailedUnlockAllDoesNotAnswerLaterPurchases()
    {
        MenuStore menu = OpenStore();
        // No frame runs between the two clicks, so Unlock All is still pending when the team
        // purchase starts; two fail prompts mean one for each purchase.
        Engine.Click(menu.m_unlockAllEnabled.gameObject);
        Next(menu.m_teams);
        Engine.Click(menu.teamBuyBtn.gameObject);
        Engine.Frame();
        Assert.Equal(2, Prompts("Prompt Buy Fail").Length);
    }
}
