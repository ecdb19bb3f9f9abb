/*
 * Tests the continue offer of the play modes. A round ending with a continue prefab set shows
 * UIContinue under the UI Root instead of MenuGameOver, and hides the ball and the pause button.
 * Skip or Escape closes the offer and opens the results. The rewarded ad's close callback, sent to
 * the IxviRo object, continues the round instead: ten new balls in Wall, thirty seconds in Time
 * Attack. Each test opens the mode's level, then sets its fields through Play.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// A mode with its continue offer set opens it when its round ends, in place of the results.
/// </summary>
public class ContinueTests : PlayField
{
    /// <summary>The offer's prefab, as the modes' m_continueUIPRFB holds it.</summary>
    private static GameObject Offer()
    {
        GameObject offer = Engine.Prefab("Continue");
        MyButton.Button watch = Button("Watch"), skip = Button("Skip");
        watch.transform.SetParent(offer.transform);
        skip.transform.SetParent(offer.transform);
        UIContinue ui = offer.AddComponent<UIContinue>();
        // UIContinue's buttons are private fields, so they are set by name; they sit under the
        // offer so GameObject.Find can reach them once it is shown.
        Engine.SetField(ui, "m_continue", watch);
        Engine.SetField(ui, "m_skip", skip);
        return offer;
    }

    /// <summary>The ad's close callback, as the Java side sends it to the IxviRo object.</summary>
    private static void RewardedAdClosed()
    {
        GameObject.Find("IxviRo").SendMessage("onAdRewardedClosedResult");
    }

    /// <summary>The last ball goes wide: the round ends on the offer, not on the results.</summary>
    private static DraggingPhysics MissTheLastBall()
    {
        DraggingPhysics ball = Ball;
        Shoot(Wide);
        // 4.5 s gives the wide shot time to finish and the round time to end.
        Engine.Run(4.5f);
        Assert.NotNull(Object.FindObjectOfType<UIContinue>());
        Assert.Null(Object.FindObjectOfType<MenuGameOver>());
        Assert.Equal("UI Root", Object.FindObjectOfType<UIContinue>().transform.parent.name);
        return ball;
    }

    [Fact]
    public void TheLastMissOpensTheOfferWhichHidesBallAndPauseAndSkipEndsTheRoundWithResults()
    {
        Open("Shootout");
        Play<ShootoutM>(("m_ballsLeft", 1), ("m_results", Results()), ("m_continueUIPRFB", Offer()));
        DraggingPhysics ball = MissTheLastBall();
        Assert.False(ball.gameObject.activeSelf);
        Assert.False(Hud.m_pause.gameObject.activeSelf);
        Engine.Click(GameObject.Find("Skip"));
        Engine.Frame();
        Assert.Null(Object.FindObjectOfType<UIContinue>());
        Assert.True(Hud.m_pause.gameObject.activeSelf);
        Assert.NotNull(Object.FindObjectOfType<MenuGameOver>());
        // The HUD itself is hidden once the results show.
        Assert.False(Hud.gameObject.activeSelf);
    }

    [Fact]
    public void TheAdContinuesWallWithTenBallsAndANewKick()
    {
        Open("Wall", wall: true);
        WallM mode = Play<WallM>(("m_ballsLeft", 1), ("m_results", Results()), ("m_continueUIPRFB", Offer()),
            ("m_targetSpawners", new TargetSpawner[0]));
        DraggingPhysics ball = MissTheLastBall();
        RewardedAdClosed();
        Engine.Frame();
        Assert.Null(Object.FindObjectOfType<UIContinue>());
        // The missed ball is destroyed and a new one takes its place.
        Assert.True(ball == null);
        Assert.True(Hud.m_pause.gameObject.activeSelf);
        Assert.Equal("10", Hud.ballLabel.text);
        Assert.True(Ball.gameObject.activeSelf);
        Shoot(Wide);
        Engine.Run(4.5f);
        // The new kick counts from the ten given: one more shot leaves 9.
        Assert.Equal(9, mode.BallsLeft);
    }

    [Fact]
    public void TheAdGivesTimeAttackThirtySecondsThatRunOutOnTheOfferAgainAndEscapeEndsIt()
    {
        Open("Time Attack");
        TimeAttackM mode = Play<TimeAttackM>(("m_timeLeft", 1f), ("m_results", Results()), ("m_continueUIPRFB", Offer()),
            ("m_targetSpawners", new TargetSpawner[0]));
        // With 1 s on the clock, 1.1 s runs it out and the offer opens.
        Engine.Run(1.1f);
        Assert.NotNull(Object.FindObjectOfType<UIContinue>());
        RewardedAdClosed();
        Assert.Equal("00:30", Hud.timeLabel.text);
        Engine.Run(1f);
        // The clock runs again after the ad: 30 s less the 1 s just run, give or take a frame.
        Assert.InRange(mode.m_timeLeft, 28.9f, 29.1f);

        // 29.1 s more spends the remaining 29 s or so, and the time-out opens the offer a second
        // time rather than the results.
        Engine.Run(29.1f);
        Assert.NotNull(Object.FindObjectOfType<UIContinue>());
        Assert.Null(Object.FindObjectOfType<MenuGameOver>());
        Engine.KeyUp(KeyCode.Escape);
        Engine.Frame();
        Assert.Null(Object.FindObjectOfType<UIContinue>());
        Assert.NotNull(Object.FindObjectOfType<MenuGameOver>());
        // Escape here closes the offer only: no pause menu opens and the level stays loaded.
        Assert.Null(GameObject.Find("Pause Menu(Clone)"));
        Assert.Equal("Time Attack", Application.loadedLevelName);
    }
}
