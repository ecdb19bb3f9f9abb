/*
 * Build runs when Program loads the level Main, which Program registers first. The Store's private
 * fields are set by name through Engine.SetField, so each string names a field of Store.
 */
using AlbeTix.IxviRo;
using Market;
using UnityEngine;

/// <summary>
/// The boot level as its scene holds it: one object with Main, the store with its teams, power-ups,
/// remove-ads and unlock-all tickets, IxviRo and CytarenSdk.
/// </summary>
public static class BootScene
{
    public static void Build()
    {
        GameObject boot = new GameObject("Main");
        boot.AddComponent<Main>();
        Store store = boot.AddComponent<Store>();
        Engine.SetField(store, "m_filePath", "store.xml");
        Engine.SetField(store, "m_key", "boot-key");
        Engine.SetField(store, "m_currencies", new Currency[0]);
        // Brazil alone has no store id and no price, and it is also m_defaultTeam; Spain and Italy
        // cost 0.99.
        Engine.SetField(store, "m_teamList", new TeamTicket[] {
            new TeamTicket("brazil", "", 0f, "Brazil", "", TeamIds.Brazil),
            new TeamTicket("spain", "team.spain", 0.99f, "Spain", "", TeamIds.Spain),
            new TeamTicket("italy", "team.italy", 0.99f, "Italy", "", TeamIds.Italy) });
        // Each power-up holds one multiplier, read as Multiplier[0]: Power's 1.5 scales kick
        // speed, and Points' 2 doubles the score added.
        Engine.SetField(store, "m_powerups", new PowerupTicket[] {
            new PowerupTicket("power", "power.up", "Power", "", 0f, PowerupIds.Power, new float[] { 1.5f }),
            new PowerupTicket("curve", "curve.up", "Curve", "", 0f, PowerupIds.Curve, new float[] { 2f }),
            new PowerupTicket("points", "points.up", "Points", "", 0f, PowerupIds.Points, new float[] { 2f }) });
        Engine.SetField(store, "m_removeAds", new Ticket("removeads", "remove.ads", "Remove Ads", "", 0f));
        Engine.SetField(store, "m_unlockall", new TicketPack("unlockall", "unlock.all", "Unlock All", "", 0f, new Ticket[0]));
        Engine.SetField(store, "m_defaultTeam", TeamIds.Brazil);
        new GameObject("IxviRo").AddComponent<IxviRo>();
        CytarenSdk sdk = new GameObject("CytarenSdk").AddComponent<CytarenSdk>();
        // These are the store ids of Spain, Italy and unlock-all; Brazil, the power-ups and
        // remove.ads are not listed.
        sdk.iapItemOriginId = new System.Collections.Generic.List<string> { "team.spain", "team.italy", "unlock.all" };
    }
}
