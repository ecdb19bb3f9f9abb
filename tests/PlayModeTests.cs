/*
 * End-to-end tests of each play mode on the PlayField scene. Open boots and builds the field, Play
 * adds the mode and runs a frame so the first kick spawns, and Shoot or Swipe kicks the ball
 * through mouse input. Engine.Run then advances time so the ball can land and the mode can react.
 * The checks read the score, balls, HUD labels and the results menu, and each mode's high score in
 * PlayerPrefs under its own key.
 */
using Market;
using UnityEngine;
using Xunit;

public class PlayModeTests : PlayField
{
    /// <summary>
    /// Inside the goal mouth and just in front of its line. Targets puts the target here, so a shot
    /// at it hits the inner ring.
    /// </summary>
    private static readonly Vector3 TargetSpot = new Vector3(0f, 1.2f, 11.3f);

    /// <summary>
    /// The score must equal the high score, which holds because each test's score beats any stored
    /// one. The HUD must be hidden.
    /// </summary>
    private static void AssertResults(string score, string key)
    {
        MenuGameOver results = Object.FindObjectOfType<MenuGameOver>();
        Assert.Equal(score, results.scoreLabel.text);
        Assert.Equal(score, results.highScoreLabel.text);
        Assert.False(Hud.gameObject.activeSelf);
        Assert.Equal(int.Parse(score), PlayerPrefs.GetInt(key, 0));
    }

    [Fact]
    public void ShootoutScoresAndGivesBallsForGoalsCostsBallsForMissesAndEndsWithResults()
    {
        Open("Shootout");
        // The stored 50 shows as the high score, and the later score of 100 beats it.
        PlayerPrefs.SetInt("hs shootout", 50);
        ShootoutM mode = Play<ShootoutM>(("m_ballsLeft", 1), ("m_scorePerGoal", 100), ("m_ballsPerGoal", 1), ("m_results", Results()));
        Assert.Equal("50", Hud.highScoreLabel.text);
        // Swipes that start beside the ball, or are shorter than 0.05 screen heights, don't kick.
        Vector3 at = Camera.main.WorldToScreenPoint(Ball.transform.position);
        Swipe(at + new Vector3(100f, 0f, 0f), at + new Vector3(100f, 200f, 0f));
        Swipe(at, at + new Vector3(0f, 25f, 0f));
        // Neither swipe kicked, so the ball is still kinematic.
        Assert.True(Ball.rigidbody.isKinematic);

        Shoot(GoalCentre);
        Engine.Run(4f);
        Assert.Equal("100", Hud.scoreLabel.text);
        // A goal costs nothing and gives one ball: 1 + 1 = 2.
        Assert.Equal(2, mode.BallsLeft);
        Assert.True(Ball.rigidbody.isKinematic);
        Shoot(Wide);
        Engine.Run(4.5f);
        // Each miss costs a ball: 2 - 1 = 1. The next miss reaches 0 and ends the game.
        Assert.Equal("1", Hud.ballLabel.text);
        DraggingPhysics last = Ball;
        Shoot(Wide);
        Engine.Run(5f);
        AssertResults("100", "hs shootout");
        // No new ball is spawned after the last miss.
        Assert.Same(last, Ball);
    }

    [Fact]
    public void WallScoresGoalAndTargetAndEndsWhenBallsRunOut()
    {
        Open("Wall", wall: true);
        WallM mode = Play<WallM>(("m_ballsLeft", 1), ("m_scorePerGoal", 100), ("m_results", Results()),
            ("m_targetChance", 1f), ("m_targetSpawners", Targets(TargetSpot)));
        Shoot(TargetSpot);
        Engine.Run(2f);
        // 100 for the goal plus 3 × 100 for the inner ring gives 400. No ball is added, so the
        // count stays at 1.
        Assert.Equal(400, mode.Score);
        Assert.Equal(1, mode.BallsLeft);
        Shoot(Wide);
        Engine.Run(3.5f);
        AssertResults("400", "hs wall");
    }

    [Fact]
    public void TimeAttackAddsTimeAndScoreAndStopsTheBallAtZero()
    {
        Open("Time Attack");
        TimeAttackM mode = Play<TimeAttackM>(("m_timeLeft", 4f), ("m_timePerGoal", 3f), ("m_scorePerGoal", 100),
            ("m_results", Results()), ("m_targetChance", 1f), ("m_targetSpawners", Targets(TargetSpot)));
        // The start time is kept so the time already elapsed can be taken off the expected total.
        float before = mode.m_timeLeft, start = Time.time;
        Shoot(TargetSpot);
        Engine.Run(1f);
        // The goal adds 3 s and 100, the target's inner ring 3 × 2 s and 3 × 100.
        Assert.Equal(before + 9f - (Time.time - start), mode.m_timeLeft, 2);
        Assert.Equal(400, mode.Score);
        // The run goes past zero so the game ends and shows the results.
        Engine.Run(mode.m_timeLeft + 0.2f);
        AssertResults("400", "hs ta");
        Shoot(GoalCentre);
        // Once the game has ended, a swipe no longer kicks.
        Assert.True(Ball.rigidbody.isKinematic);
    }

    [Fact]
    public void TargetsPaysByRingBurstsOnceAndWinsOrLosesBallsEachKick()
    {
        Open("Targets");
        // A hit target gives 1 ball, a kick with no target hit costs 2, and a goal scores 100.
        TargetsM mode = Play<TargetsM>(("m_ballsLeft", 1), ("m_ballsPerTarget", 1), ("m_ballsPerTargetMissed", -2),
            ("m_scorePerGoal", 100), ("m_results", Results()), ("m_targetChance", 1f), ("m_targetSpawners", Targets(TargetSpot)));
        Target target = Object.FindObjectOfType<Target>();
        Transform piece = target.transform.GetChild(0);
        Shoot(TargetSpot);
        Engine.Run(0.5f);
        // The smallest ring that holds the hit pays (3 ×); the target bursts: its piece flies off on its own body.
        Assert.Equal(300, mode.Score);
        Assert.Equal("1", Hud.targetLabel.text);
        Assert.Null(piece.parent);
        Assert.NotNull(piece.rigidbody);
        Assert.False(target.collider.enabled);
        Engine.Run(1f);
        // The hit gave one ball: 1 + 1 = 2. The miss below costs 2, which leaves 0 and ends the
        // game.
        Assert.Equal(2, mode.BallsLeft);
        Shoot(Wide);
        Engine.Run(4.5f);
        AssertResults("300", "hs targets");
    }

    [Fact]
    public void TutorialHoldsTheBallUntilADragAndAGoalEndsIt()
    {
        Open("Tutorial", ball: "[000009]Tutorial Ball");
        TutorialPhase phase = Make<TutorialPhase>("Hint Zone", ("m_animationFirst", Engine.Prefab("Swipe Hint")),
            ("m_animationSecond", Engine.Prefab("Drag Hint")), ("m_minimunDrag", 0.1f));
        Box(phase.gameObject, new Vector3(0f, 1.5f, 5.5f), new Vector3(4f, 4f, 1f), true);
        GameObject win = Engine.Prefab("Win");
        TutorialM mode = Play<TutorialM>(("m_win", win.AddComponent<Prompt>()));
        DraggingPhysics first = Ball;
        Shoot(Wide);
        Engine.Run(4.5f);
        // A miss brings a new ball, with the swipe hint again.
        Assert.NotSame(first, Ball);
        Assert.Single(Object.FindObjectsOfType<GameObject>(), go => go.name == "Swipe Hint(Clone)");

        Shoot(GoalCentre);
        Engine.Run(4f);
        // After a goal the tutorial holds the ball in the hint zone, whose trigger is centred at z
        // 5.5.
        Vector3 held = Ball.transform.position;
        Assert.True(Ball.rigidbody.isKinematic);
        Assert.InRange(held.z, 4.5f, 6.5f);
        Assert.Null(GameObject.Find("Swipe Hint(Clone)"));
        Assert.NotNull(GameObject.Find("Drag Hint(Clone)"));
        // A touch dragged 100 px up is the drag the hint asks for.
        Engine.Touch(new Touch(0, new Vector2(480f, 100f), TouchPhase.Began));
        Engine.Frame();
        Engine.Touch(new Touch(0, new Vector2(480f, 200f), TouchPhase.Moved));
        Engine.Frame();
        Engine.Run(1.5f);
        Assert.True(mode.WasGoal);
        Assert.Null(GameObject.Find("Drag Hint(Clone)"));
        Assert.NotNull(Object.FindObjectOfType<Prompt>());
        // TutorialComplete is only set once the win prompt has had its time, then the loading menu
        // opens.
        Assert.False(Configuration.GetInstance().TutorialComplete);
        Engine.Run(4f);
        Assert.True(Configuration.GetInstance().TutorialComplete);
        Assert.Equal("Menu Loading", Application.loadedLevelName);
    }

    [Fact]
    public void PowerKicksHarderWithFireCurveBendsAndPointsDoubles()
    {
        Open("Shootout");
        Store store = Store.GetInstance();
        foreach (PowerupIds id in new[] { PowerupIds.Power, PowerupIds.Curve, PowerupIds.Points })
        {
            // Each power-up is given once and equipped before the mode spawns the ball.
            store.Give(store.FindPowerup(id), 1);
            store.Equip(store.FindPowerup(id));
        }
        ShootoutM mode = Play<ShootoutM>(("m_ballsLeft", 3), ("m_scorePerGoal", 100));
        DraggingPhysics ball = Ball;
        // Fire is shown as a child of the ball.
        Assert.NotNull(ball.transform.FindChild("Fire(Clone)"));
        Vector3 kick = Vector3.zero;
        ball.Kicked += b => kick = b.rigidbody.velocity;
        // The swipe bows right, so the ball is pushed left.
        Shoot(GoalCentre, new Vector3(120f, 0f, 0f));
        // Shoot aims for 30 units per second, so 45 is 1.5 times that.
        Assert.Equal(45f, kick.magnitude, 3);
        Engine.Run(0.1f);
        // After the kick the curve keeps pushing the ball to the left, lowering x by more than
        // 0.3.
        Assert.True(ball.rigidbody.velocity.x < kick.x - 0.3f);
        Engine.Run(1f);
        // Points doubles the 100 for the goal.
        Assert.Equal(200, mode.Score);
    }
}
