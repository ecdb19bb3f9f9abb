/*
 * Tests the opponent players: the keeper's dive chosen by where a shot goes, the wall's single
 * jump that m_jump can switch off, and the Spawner's kit for keeper, wall and ball. Plays reads
 * the current state of animator layer 0 by its full Base Layer path.
 */
using System.Linq;
using Market;
using UnityEngine;
using Xunit;

public class KeeperTests : PlayField
{
    private static bool Plays(Player player, string state)
    {
        return player.AnimatorController.GetCurrentAnimatorStateInfo(0).IsName("Base Layer." + state);
    }

    [Fact]
    public void KeeperDivesLongRightLowForALowWideShotAndHighForAHighOne()
    {
        Open("Shootout");
        Play<ShootoutM>(("m_ballsLeft", 3));
        // The keeper faces -z, so its right is world -x: a low shot at x -3 takes the long right
        // middle dive, and the same x at height 2 takes the high one.
        Shoot(new Vector3(-3f, 0.6f, 11.5f));
        Engine.Run(0.3f);
        Assert.True(Plays(Players()[0], "Intercept Right Middle Long"));
        // 1.5 s more lets the first shot end before the next.
        Engine.Run(1.5f);
        Shoot(new Vector3(-3f, 2f, 11.5f));
        Engine.Run(0.3f);
        Assert.True(Plays(Players()[0], "Intercept Right Up Long"));
    }

    [Fact]
    public void WallJumpsOnceAndOnlyIfItMay()
    {
        Open("Wall", wall: true);
        Play<WallM>(("m_ballsLeft", 3), ("m_targetSpawners", new TargetSpawner[0]));
        Player[] wall = Players().Skip(1).ToArray();
        // The second wall player has jumping switched off, so only the first is expected to go up.
        wall[1].m_jump = false;
        Shoot(new Vector3(0f, 1f, 11.5f));
        // Waits up to 30 frames for the jump rather than a fixed time.
        for (int i = 0; i < 30 && !Plays(wall[0], "Wall Up"); i++)
            Engine.Frame();
        Assert.True(Plays(wall[0], "Wall Up"));
        // The jump is over while the ball still comes on: no second one.
        wall[0].AnimatorController.Play(Animator.StringToHash("Base Layer.Idle Wall"));
        Engine.Run(0.1f);
        Assert.True(Plays(wall[0], "Idle Wall"));
        Assert.True(Plays(wall[1], "Idle Wall"));
    }

    [Fact]
    public void SpawnerDressesKeeperAndWallInTheOpponentsKitAndTakesTheBallFromTheTeam()
    {
        Open("Wall", wall: true);
        Store.GetInstance().Team = Store.GetInstance().FindTeam(TeamIds.Spain);
        Store.GetInstance().Oponent = Store.GetInstance().FindTeam(TeamIds.Italy);
        Play<WallM>(("m_ballsLeft", 3), ("m_targetSpawners", new TargetSpawner[0]));
        // The ball comes from the equipped team, Spain, while the players wear the opponent's kit.
        Assert.Equal("Spain Ball(Clone)", Ball.name);
        // Every team's kit wears the generic keeper and wall (Spawner.Costume), turned to face the kicker.
        Player[] players = Players();
        Assert.Equal(new[] { "Keeper(Clone)", "Wall(Clone)", "Wall(Clone)" }, players.Select(p => p.name));
        Assert.Equal(new Vector3(0f, 0f, 11f), players[0].transform.position);
        Assert.True(Vector3.Distance(players[0].transform.forward, Vector3.back) < 1e-4f);
    }
}
