using UnityEngine;
using Xunit;

/// <summary>
/// No mode opens the continue offer (their m_continueUIPRFB is never used), so the host opens it
/// in the UI root while the round runs, as its prefab would come up.
/// </summary>
public class ContinueTests : PlayField
{
    private static MyButton.Button s_skip;

    private static UIContinue Offer()
    {
        s_skip = Button("Skip");
        UIContinue offer = Make<UIContinue>("Continue", ("m_continue", Button("Watch")), ("m_skip", s_skip));
        offer.transform.SetParent(GameObject.Find("UI Root").transform);
        Engine.Frame();
        return offer;
    }

    /// <summary>The ad's close callback, as the Java side sends it to the IxviRo object.</summary>
    private static void RewardedAdClosed()
    {
        GameObject.Find("IxviRo").SendMessage("onAdRewardedClosedResult");
    }

    [Fact]
    public void TheOfferHidesBallAndPauseAndSkipEndsTheRoundWithResults()
    {
        Open("Shootout");
        Play<ShootoutM>(("m_ballsLeft", 3), ("m_results", Results()));
        DraggingPhysics ball = Ball;
        Offer();
        Assert.False(ball.gameObject.activeSelf);
        Assert.False(Hud.m_pause.gameObject.activeSelf);
        Engine.Click(s_skip.gameObject);
        Engine.Frame();
        Assert.Null(Object.FindObjectOfType<UIContinue>());
        Assert.True(Hud.m_pause.gameObject.activeSelf);
        Assert.NotNull(Object.FindObjectOfType<MenuGameOver>());
        Assert.False(Hud.gameObject.activeSelf);
    }

    [Fact]
    public void TheAdContinuesShootoutWithTenBallsAndANewKick()
    {
        Open("Shootout");
        ShootoutM mode = Play<ShootoutM>(("m_ballsLeft", 1), ("m_scorePerGoal", 100), ("m_results", Results()));
        DraggingPhysics ball = Ball;
        Offer();
        RewardedAdClosed();
        Engine.Frame();
        Assert.Null(Object.FindObjectOfType<UIContinue>());
        Assert.True(ball == null);
        Assert.True(Hud.m_pause.gameObject.activeSelf);
        Assert.Equal("10", Hud.ballLabel.text);
        Assert.True(Ball.gameObject.activeSelf);
        Shoot(Wide);
        Engine.Run(4.5f);
        Assert.Equal(9, mode.BallsLeft);
    }

    [Fact]
    public void TheAdContinuesTimeAttackWithThirtySecondsAndEscapeEndsIt()
    {
        Open("Time Attack");
        TimeAttackM mode = Play<TimeAttackM>(("m_timeLeft", 20f), ("m_results", Results()), ("m_targetSpawners", new TargetSpawner[0]));
        Offer();
        RewardedAdClosed();
        Assert.Equal("00:30", Hud.timeLabel.text);
        Engine.Run(1f);
        Assert.InRange(mode.m_timeLeft, 28.9f, 29.1f);

        Offer();
        Engine.KeyUp(KeyCode.Escape);
        Engine.Frame();
        Assert.Null(Object.FindObjectOfType<UIContinue>());
        Assert.NotNull(Object.FindObjectOfType<MenuGameOver>());
        Assert.Null(GameObject.Find("Pause Menu(Clone)"));
        Assert.Equal("Time Attack", Application.loadedLevelName);
    }
}
