/*
 * Tests the Market Store after a boot: the default team, equipping a team and an opponent, ticket
 * quantities, virtual buys paid in a currency, and the unlock-all pack. Also tests the store.xml
 * save that a later run reads. Give, Take and Buy change the quantities that Equip and IsEquipped
 * depend on. What is saved is read back on the next Boot unless the store's key has changed.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Market;
using UnityEngine;
using Xunit;

public class MarketTests : EngineTest
{
    [Fact]
    public void TheDefaultTeamIsGivenAndTeamsEquipAsTeamOrOponent()
    {
        Boot();
        Store store = Store.GetInstance();
        TeamTicket brazil = store.FindTeam(TeamIds.Brazil), spain = store.FindTeam(TeamIds.Spain);
        Assert.True(brazil.IsBought());
        Assert.Same(brazil, store.Team);
        // Brazil is given at boot and is both team and opponent until something else is equipped.
        Assert.Same(brazil, store.Oponent);

        // Spain is not owned yet, so Equip fails and the team stays Brazil; after Give it
        // succeeds.
        Assert.False(store.Equip(spain));
        Assert.Same(brazil, store.Team);
        store.Give(spain, 1f);
        Assert.True(store.Equip(spain));
        Assert.True(store.IsEquipped(spain));
        Assert.True(store.EquipOponent(TeamIds.Italy));
        // An unknown id is refused and leaves Spain as the team.
        Assert.False(store.EquipTeam(TeamIds.Unknown));
        Assert.Same(spain, store.Team);
        Assert.Same(store.FindTeam(TeamIds.Italy), store.Oponent);
    }

    [Fact]
    public void TicketsAreGivenTakenAndEquippedByTheirQuantity()
    {
        Boot();
        Store store = Store.GetInstance();
        PowerupTicket power = store.FindTicket<PowerupTicket>("power");
        Assert.Same(store.FindPowerup(PowerupIds.Power), power);
        Assert.Null(store.FindTicket<TeamTicket>("power"));
        Assert.False(store.Equip(power));
        // Giving zero, or giving an id the store does not have, returns false.
        Assert.False(store.Give("power", 0f));
        Assert.False(store.Give("nothing", 1f));

        Assert.True(store.Give("power", 2f));
        Assert.True(store.Equip(power));
        Assert.True(store.Unequip(power));
        Assert.False(store.Unequip(power));
        store.Equip(power);
        // Two are held, so taking 3 fails and changes nothing; taking 1 twice then empties it.
        Assert.False(store.Take(power, 3f));
        Assert.True(store.Take(power, 1f));
        Assert.True(store.IsEquipped(power));
        Assert.True(store.Take(power, 1f));
        Assert.False(store.IsEquipped(power));
        // Emptied, it was unequipped: given again, it waits to be equipped.
        store.Give(power, 1f);
        Assert.False(store.IsEquipped(power));
    }

    [Fact]
    public void AVirtualBuyNeedsEnoughCurrencyAndHappensOnce()
    {
        Boot();
        Store store = Store.GetInstance();
        Currency coins = new Currency("coins", 5f, "Coins");
        PowerupTicket curve = store.FindPowerup(PowerupIds.Curve);
        Assert.False(store.Enough(null, 0f));
        // Taking zero fails even with stock, and taking 6 fails with only 5.
        Assert.False(store.Take(coins, 0f));
        Assert.False(store.Take(coins, 6f));

        int done = 0;
        TransactionVirtual buy = new TransactionVirtual(3f, 2f, curve, coins, true);
        buy.Success += t => done++;
        // This buy costs 6 coins, as the later 10 - 4 shows, so with 5 it fails and neither
        // quantity moves.
        store.Buy(buy);
        Assert.Equal(new[] { 0f, 5f }, new[] { curve.Quantity, coins.Stock });
        store.Give(coins, 5f);
        store.Buy(buy);
        Assert.Equal(new[] { 2f, 4f }, new[] { curve.Quantity, coins.Stock });
        // Bought again, the same transaction changes nothing, and Success has fired only once.
        store.Buy(buy);
        Assert.Equal(new[] { 2f, 4f }, new[] { curve.Quantity, coins.Stock });
        Assert.Equal(1, done);
    }

    [Fact]
    public void UnlockAllHoldsEveryItemAndUnpaidGivesNone()
    {
        Boot();
        Store store = Store.GetInstance();
        Assert.Equal(new[] { "brazil", "spain", "italy", "power", "curve", "points", "removeads" },
                     store.UnlockAll.Items.Select(t => t.Id));
        List<ITransaction> gifts = store.UnlockAll.Items.Select(t => (ITransaction)new TransactionGift(1f, t, true)).ToList();
        TransactionIAPPack pack = new TransactionIAPPack(store.UnlockAll, gifts, true);
        int failed = 0;
        pack.Fail += t => failed++;
        // With OpenIAB.testPaid left false by EngineTest, the pack fails once and gives nothing:
        // only Brazil from boot is bought, and the pack itself is not.
        store.Buy(pack);
        Assert.Equal(1, failed);
        Assert.Equal(new[] { "brazil" }, store.UnlockAll.Items.Where(t => t.IsBought()).Select(t => t.Id));
        Assert.False(store.UnlockAll.IsBought());
    }

    [Fact]
    public void WhatIsBoughtAndEquippedIsThereNextRunUnlessTheKeyDiffers()
    {
        Boot();
        Store store = Store.GetInstance();
        store.Buy(new TransactionGift(1f, store.FindTeam(TeamIds.Spain), true));
        // The gift is written at once to store.xml in the persistent data folder, unequipped with
        // quantity 1.
        Assert.Contains("ID=\"spain\" Equipped=\"False\" Quantity=\"1\"",
                        File.ReadAllText(Path.Combine(Application.persistentDataPath, "store.xml")));
        store.Give(store.FindPowerup(PowerupIds.Curve), 3f);
        store.Equip(store.FindPowerup(PowerupIds.Curve));

        // Reset and NewProcess drop what is in memory, so the next Boot has only the file to go
        // by.
        Engine.Reset();
        NewProcess();
        Boot();
        store = Store.GetInstance();
        // Brazil comes from boot, Spain from the gift, and Italy was never given.
        Assert.Equal(new[] { 1f, 1f, 0f }, new[] { TeamIds.Brazil, TeamIds.Spain, TeamIds.Italy }.Select(id => store.FindTeam(id).Quantity));
        Assert.Equal(3f, store.FindPowerup(PowerupIds.Curve).Quantity);
        Assert.True(store.IsEquipped(store.FindPowerup(PowerupIds.Curve)));

        // With the store's key changed before the restart, the saved items do not come back: only
        // the boot default, Brazil, is bought.
        Engine.SetField(store, "m_key", "other-key");
        Engine.Reset();
        NewProcess();
        Boot();
        store = Store.GetInstance();
        Assert.Equal(new[] { "brazil" }, store.UnlockAll.Items.Where(t => t.IsBought()).Select(t => t.Id));
    }
}
