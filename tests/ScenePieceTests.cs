/*
 * Exercises scene components one at a time: background music that outlives level loads, a
 * touch-dismissed prompt, the goal and its approach trigger, net and post sounds, screen scaling,
 * camera placement and two sample tweens. Each test builds its objects directly or with Body,
 * advances simulated time, and then asserts on positions, audio state or whether an object has
 * been destroyed.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ScenePieceTests : EngineTest
{
    /// <summary>
    /// Compares within a distance of 0.001 rather than exactly, since transform and matrix
    /// arithmetic leaves float rounding.
    /// </summary>
    private static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True((expected - actual).magnitude < 1e-3f, "expected " + expected + ", was " + actual);
    }

    /// <summary>A body the physics moves into others: a sphere with a rigidbody that does not fall.</summary>
    private static GameObject Body(string name, string tag, Vector3 position)
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.transform.position = position;
        go.AddComponent<SphereCollider>();
        go.AddComponent<Rigidbody>().useGravity = false;
        return go;
    }

    [Fact]
    public void MusicPlaysOnAcrossLevelsAndTheNextLevelsCopyGivesWay()
    {
        // Both levels create their own music object, so each load after the first meets a
        // duplicate that has to give way to the one already playing.
        foreach (string level in new[] { "Menu Home", "Menu Modes" })
            Engine.RegisterLevel(level, () => new GameObject("Music").AddComponent<MusicBackground>());
        Engine.LoadLevel("Menu Home");
        MusicBackground first = MusicBackground.GetInstance();
        Assert.True(first.audio.isPlaying);

        Application.LoadLevel("Menu Modes");
        Engine.Run(0.1f);
        Assert.Equal("Menu Modes", Application.loadedLevelName);
        // Exactly one instance is left and it is the first, so the new level's copy was removed.
        Assert.Same(first, Assert.Single(UnityEngine.Object.FindObjectsOfType<MusicBackground>()));
        Assert.True(first.audio.isPlaying);

        // A music that was stopped hands over to the next level's.
        first.audio.Stop();
        Application.LoadLevel("Menu Home");
        Engine.Run(0.1f);
        Assert.NotSame(first, MusicBackground.GetInstance());
        Assert.True(MusicBackground.GetInstance().audio.isPlaying);
    }

    [Fact]
    public void APromptClosesOnlyOnATouchThatBeginsAfterItsFirstSecond()
    {
        Prompt prompt = Make<Prompt>("Prompt");
        Touch began = new Touch(0, new Vector2(100f, 100f), TouchPhase.Began);
        // Total time is 0.9 s plus one frame, still within the first second, so this Began touch
        // has to be ignored.
        Engine.Run(0.9f);
        Engine.Touch(began);
        Engine.Frame();
        Assert.False(prompt == null);
        // This takes the time past one second, but a Stationary touch still leaves the prompt
        // open; only a new Began closes it.
        Engine.Run(0.2f);
        Engine.Touch(new Touch(0, new Vector2(100f, 100f), TouchPhase.Stationary));
        Engine.Frame();
        Assert.False(prompt == null);
        Engine.Touch(began);
        Engine.Frame();
        Assert.True(prompt == null);
    }

    [Fact]
    public void GoalSoundsForTheBallAndItsApproachShowsAMissThatGoesAfterASecond()
    {
        Transform root = new GameObject("UI Root").AddComponent<UIRoot>().transform;
        GameObject missPrefab = Engine.Prefab("Goal Miss");
        missPrefab.AddComponent<GoalMiss>();
        GameObject goalObject = new GameObject("Goal");
        goalObject.transform.position = new Vector3(0f, 0f, 10f);
        goalObject.AddComponent<BoxCollider>().isTrigger = true;
        Goal goal = goalObject.AddComponent<Goal>();
        GameObject side = new GameObject("Approach");
        side.transform.parent = goalObject.transform;
        side.transform.localPosition = new Vector3(3f, 0f, 0f);
        side.AddComponent<BoxCollider>().isTrigger = true;
        GoalApproach approach = side.AddComponent<GoalApproach>();
        approach.m_goalMiss = missPrefab;
        GameObject ball = Body("Ball", "Ball", Vector3.zero);
        // Set by the GoalAreaEnter event to the collider that entered; it stays null while the
        // ball only touches the approach.
        Collider entered = null;
        goal.GoalAreaEnter += (o, other) => entered = other;
        Engine.Frame();

        ball.transform.position = side.transform.position;
        Engine.Run(0.05f);
        Assert.True(approach.audio.isPlaying);
        GoalMiss miss = root.GetComponentInChildren<GoalMiss>();
        Assert.NotNull(miss);
        Assert.Null(entered);
        // 0.05 + 0.9 s is under one second, so the miss still exists; the next 0.2 s goes past one
        // second and destroys it.
        Engine.Run(0.9f);
        Assert.False(miss == null);
        Engine.Run(0.2f);
        Assert.True(miss == null);

        ball.transform.position = goalObject.transform.position;
        Engine.Run(0.05f);
        Assert.Same(ball.collider, entered);
        Assert.True(goal.audio.isPlaying);

        // While the goal sounds, the approach stays quiet and shows no miss.
        approach.audio.Stop();
        ball.transform.position = side.transform.position;
        Engine.Run(0.05f);
        Assert.False(approach.audio.isPlaying);
        Assert.Null(UnityEngine.Object.FindObjectOfType<GoalMiss>());
    }

    [Fact]
    public void NetAndPostSoundOnlyWhenTheBallHitsThem()
    {
        float x = 0f;
        foreach (Type type in new[] { typeof(Net), typeof(Post) })
        {
            GameObject piece = new GameObject(type.Name);
            // x += 10 places Net at 10 and Post at 20, so bodies left over from the first pass are
            // far from the second piece.
            piece.transform.position = new Vector3(x += 10f, 0f, 0f);
            piece.AddComponent<BoxCollider>();
            piece.AddComponent(type);
            // An untagged body touching the piece first shows that contact alone makes no sound
            // and the Ball tag is required.
            Body("Boot", "Untagged", piece.transform.position);
            Engine.Run(0.05f);
            Assert.False(piece.audio.isPlaying);
            Body("Ball", "Ball", piece.transform.position);
            Engine.Run(0.05f);
            Assert.True(piece.audio.isPlaying);
        }
    }

    [Fact]
    public void SurfaceScalesTheDesignSizeToTheScreen()
    {
        // Clears the cached instance by reflection, so GetInstance works from the screen size set
        // below rather than from one cached earlier.
        typeof(Surface).GetField("s_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        int width = Screen.width, height = Screen.height;
        Screen.width = 1920;
        Screen.height = 1280;
        try
        {
            Surface surface = Surface.GetInstance();
            // A 1920x1280 screen gives a Size of 960x640 and a Scale of 2 on x and y with z left
            // at 1, so the Matrix maps (10, 5) to (20, 10).
            Near(new Vector3(960f, 640f, 0f), surface.Size);
            Near(new Vector3(2f, 2f, 1f), surface.Scale);
            Near(new Vector3(20f, 10f, 0f), surface.Matrix.MultiplyPoint3x4(new Vector3(10f, 5f, 0f)));
        }
        finally
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    [Fact]
    public void CameraLooksFromBehindTheBallAtTheGoal()
    {
        CameraMotion motion = Make<CameraMotion>("Main Camera", ("m_cameraDistance", 5f), ("m_cameraHeight", 2f));
        GameObject ball = new GameObject("Ball");
        ball.transform.position = new Vector3(2f, 0f, 0f);
        GameObject goal = new GameObject("Goal");
        goal.transform.position = new Vector3(-1f, 0f, 4f);
        // Ball (2,0,0) minus goal (-1,0,4) is (3,0,-4), of length 5, so a distance of 5 puts the
        // camera at ball + (3,0,-4) = (5,0,-4), and a height of 2 raises it to (5,2,-4).
        motion.Look(ball, goal);
        Near(new Vector3(5f, 2f, -4f), motion.transform.position);
        Near((goal.transform.position - motion.transform.position).normalized, motion.transform.forward);
    }

    [Fact]
    public void SamplesTweenThereAndBack()
    {
        Transform mover = Make<MoveSample>("Mover").transform;
        Transform rotator = Make<RotateSample>("Rotator").transform;
        // After 1.1 s the mover is expected at x = 2; at 1.4 s the rotator points straight up or
        // down, and by 2.4 s it faces world forward again.
        Engine.Run(1.1f);
        Assert.Equal(2f, mover.position.x, 2);
        Engine.Run(0.3f);
        Assert.Equal(1f, Mathf.Abs(rotator.forward.y), 2);
        Engine.Run(1f);
        Assert.True((rotator.forward - Vector3.forward).magnitude < 0.01f);
    }
}
