using System.Linq;
using UnityEngine;

/// <summary>
/// A play level as its scene holds it, built in code: the main camera looking at the goal, the UI
/// root with the HUD, the goal's trigger, the spawner with its spawn points and team kits. The ball
/// rests at (0, 0.25, 0), the goal's mouth spans x -4..4 and y 0..3 at z 11.5, the keeper stands at
/// z 11 and a wall of two at z 6. Tests open it after booting, then add the mode.
/// </summary>
public abstract class PlayField : EngineTest
{
    protected static readonly Vector3 GoalCentre = new Vector3(0f, 1.5f, 12f);
    protected static readonly Vector3 Wide = new Vector3(9f, 1.5f, 12f);
    protected static HUD Hud;

    /// <summary>Boots, waits for the home menu, and opens an empty level with the field.</summary>
    protected static void Open(string level, bool wall = false, string ball = null)
    {
        Boot();
        Engine.Run(3.1f);
        Engine.LoadLevel(level);

        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0f, 1.25f, -3f);
        CameraMotion motion = camera.AddComponent<CameraMotion>();
        motion.m_cameraDistance = 3f;
        motion.m_cameraHeight = 1f;

        GameObject root = new GameObject("UI Root");
        root.AddComponent<UIRoot>();
        MyButton.Button pause = Child(Button("Pause"), root);
        Hud = Make<HUD>("HUD", ("timeLabel", Label("Time")), ("scoreLabel", Label("Score")),
            ("highScoreLabel", Label("High Score")), ("targetLabel", Label("Targets")), ("ballLabel", Label("Balls")),
            ("m_pause", pause), ("pauseObj", Engine.Prefab("Pause Menu")));
        Hud.pauseBtn = pause;
        Hud.transform.SetParent(root.transform);

        Box(new GameObject("Goal"), GoalCentre, new Vector3(8f, 3f, 1f), true).AddComponent<Goal>();

        GameObject spawner = new GameObject("Spawner");
        Point(spawner, "Ball", new Vector3(0f, 0.25f, 0f));
        Point(spawner, "Goal Keeper", new Vector3(0f, 0f, 11f));
        if (wall)
        {
            Point(spawner, "Player", new Vector3(-0.5f, 0f, 6f));
            Point(spawner, "Player", new Vector3(0.5f, 0f, 6f));
        }
        Spawner s = spawner.AddComponent<Spawner>();
        s.m_generic = Kit(ball ?? "Ball");
        s.m_generic.keeper = new[] { Player("Keeper", PlayerPosition.GoalKeeper, 9f, 11f) };
        s.m_generic.player = new[] { Player("Wall", PlayerPosition.Wall, 6f, 0.15f) };
        s.m_generic.player[0].layer = 10;
        s.m_brazil = Kit(ball ?? "Brazil Ball");
        s.m_spain = Kit(ball ?? "Spain Ball");
        s.m_italy = Kit(ball ?? "Italy Ball");
    }

    /// <summary>The mode's object with its fields; one frame later it has started and spawned the first kick.</summary>
    protected static T Play<T>(params (string field, object value)[] fields) where T : Game
    {
        T mode = Make<T>("Game", fields);
        Engine.Frame();
        return mode;
    }

    /// <summary>The results prefab, as the modes' m_results holds it.</summary>
    protected static GameObject Results()
    {
        GameObject results = Engine.Prefab("Results");
        MenuGameOver menu = results.AddComponent<MenuGameOver>();
        menu.scoreLabel = Child(Label("Score"), results);
        menu.highScoreLabel = Child(Label("High Score"), results);
        menu.restartBtn = Child(Button("Restart"), results);
        menu.menuBtn = Child(Button("Menu"), results);
        return results;
    }

    /// <summary>
    /// A target spawner whose area is one target's size at position, so its target lands there. The
    /// target has an inner ring (radius 0.4: score times 3, time times 2), an outer one (radius 1.5)
    /// and one piece that flies off when it explodes.
    /// </summary>
    protected static TargetSpawner[] Targets(Vector3 position)
    {
        GameObject target = Box(Engine.Prefab("Target"), Vector3.zero, new Vector3(1f, 1f, 0.5f), true);
        target.AddComponent<Target>().m_bonus = new[] {
            new TargetBonus { radius = 1.5f },
            new TargetBonus { radius = 0.4f, multiplierScore = 3f, multiplierTime = 2f } };
        Child(new GameObject("Piece").transform, target);
        TargetSpawner spawner = Box(new GameObject("Targets"), position, new Vector3(1f, 1f, 0.5f), true).AddComponent<TargetSpawner>();
        spawner.m_area = spawner.collider;
        spawner.m_area.enabled = false;
        spawner.m_targets = new[] { target };
        return new[] { spawner };
    }

    protected static DraggingPhysics Ball
    {
        get { return Object.FindObjectOfType<Game>().ball; }
    }

    /// <summary>
    /// Swipes from the ball so that it flies at target at its top speed, lifted for the drop on the
    /// way; bend pushes the middle of the swipe aside (screen pixels).
    /// </summary>
    protected static void Shoot(Vector3 target, Vector3 bend = default(Vector3))
    {
        Transform view = Camera.main.transform;
        Vector3 from = Ball.transform.position;
        float time = (target - from).magnitude / 30f;
        Vector3 d = Quaternion.Inverse(view.rotation) * (target + Vector3.up * (4.905f * time * time) - from);
        Vector3 start = Camera.main.WorldToScreenPoint(from);
        Swipe(start, start + new Vector3(d.x, d.y, 0f) * (2f / d.z * Screen.height), bend);
    }

    /// <summary>The mouse goes down at from, moves through the (bent) middle to to, and goes up there.</summary>
    protected static void Swipe(Vector3 from, Vector3 to, Vector3 bend = default(Vector3))
    {
        foreach (Vector3 p in new[] { from, (from + to) * 0.5f + bend, to })
        {
            Engine.Mouse(p, true);
            Engine.Frame();
        }
        Engine.Mouse(to, false);
        Engine.Frame();
    }

    /// <summary>The players the last kick spawned: the keeper first, then the wall.</summary>
    protected static Player[] Players()
    {
        return Object.FindObjectsOfType<Player>().OrderBy(p => p.TacticalPosition).ToArray();
    }

    private static T Child<T>(T c, GameObject parent) where T : Component
    {
        c.transform.SetParent(parent.transform);
        return c;
    }

    protected static GameObject Box(GameObject go, Vector3 position, Vector3 size, bool trigger)
    {
        go.transform.position = position;
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return go;
    }

    private static void Point(GameObject spawner, string name, Vector3 position)
    {
        GameObject point = new GameObject(name);
        point.transform.position = position;
        point.transform.SetParent(spawner.transform);
    }

    private static TeamCostume Kit(string ballName)
    {
        GameObject ball = Engine.Prefab(ballName);
        ball.tag = "Ball";
        ball.AddComponent<SphereCollider>().radius = 0.25f;
        ball.AddComponent<Rigidbody>().isKinematic = true;
        DraggingPhysics drag = ball.AddComponent<DraggingPhysics>();
        Engine.SetField(drag, "m_force", 50f);
        Engine.SetField(drag, "m_depth", 2f);
        Engine.SetField(ball.AddComponent<PowerupBehaviour>(), "m_fire", Engine.Prefab("Fire"));
        return new TeamCostume { ball = new[] { ball }, keeper = new GameObject[0], player = new GameObject[0] };
    }

    private static GameObject Player(string name, PlayerPosition position, float range, float reaction)
    {
        GameObject go = Box(Engine.Prefab(name), Vector3.zero, new Vector3(1f, 2f, 0.5f), false);
        go.GetComponent<BoxCollider>().center = Vector3.up;
        Player player = go.AddComponent<Player>();
        player.m_tacticalPosition = position;
        player.m_range = range;
        player.m_reaction = reaction;
        player.m_jump = true;
        player.m_colliders = new ColliderEvents[0];
        player.m_distanceForShortJump = 0.5f;
        player.m_distanceForMiddleJump = 0.5f;
        player.m_distanceForLongJump = 2f;
        player.m_distanceForUpJump = 1.5f;
        return go;
    }
}
