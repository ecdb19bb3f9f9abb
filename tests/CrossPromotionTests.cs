/*
 * Tests the cross-promotion bubbles and the unscaled physics under them. CrossPromotionManager
 * parses an ad line, hands out ads whose images have come, and tells the boards to leave bubble
 * mode. Each CrossPromotionController lays border colliders, bounds and a pop-up dock around the
 * gui camera's view, spawns bubbles for ads and keeps its active bubble list.
 * UnscaledPhysicsController steps UnscaledPhysicsObject bodies on its own fixed step and reports
 * enter, stay and exit contacts even while Time.timeScale is 0. Private members are reached by
 * reflection or Engine.SetField.
 */
using System.Collections.Generic;
using System.Reflection;
using AlbeTix.IxviRo.CrossPromotion;
using UnityEngine;
using Xunit;

public class CrossPromotionTests : EngineTest
{
    /// <summary>
    /// Receives the unscaled contact messages and keeps the phase order plus the other object and
    /// normal of the latest one, so a test can check both the sequence and the last contact.
    /// </summary>
    private class ContactLog : MonoBehaviour
    {
        public List<string> log = new List<string>();
        public UnscaledPhysicsObject other;
        public Vector3 normal;
        private void OnUnscaledCollisionEnter(UnscaledCollision c) { Note("enter", c); }
        private void OnUnscaledCollisionStay(UnscaledCollision c) { Note("stay", c); }
        private void OnUnscaledCollisionExit(UnscaledCollision c) { Note("exit", c); }
        private void Note(string phase, UnscaledCollision c)
        {
            log.Add(phase);
            other = c.otherObject;
            normal = c.normal;
        }
    }

    private static void Near(Vector3 expected, Vector3 actual)
    {
        // Compares by the length of the difference, within 1e-3, since positions come from float
        // arithmetic; a failure message shows both vectors.
        Assert.True((expected - actual).magnitude < 1e-3f, "expected " + expected + ", was " + actual);
    }

    /// <summary>A bubble board as its scene holds it: the gui camera found by name, a background, a pop-up and the UI child.</summary>
    private static CrossPromotionController Board(string name)
    {
        GameObject background = new GameObject(name + " Background");
        // The collider starts disabled; the exit test expects it enabled after the board's first
        // frame and disabled again after ExitBubbleMode.
        background.AddComponent<BoxCollider>().enabled = false;
        background.AddComponent<BackgroundController>();
        CrossPromotionController board = Make<CrossPromotionController>(name, ("cameraName", "GUI Camera"), ("boundOffset", 1f),
            ("background", background), ("popUp", new GameObject(name + " PopUp").AddComponent<TextMesh>()));
        // The UI child is added after Make has activated the board, so after the board's Awake but
        // before its first frame.
        new GameObject("UI").AddComponent<AdBubbleUIController>().transform.parent = board.transform;
        return board;
    }

    /// <summary>What a board needs in its scene: the gui camera, the unscaled physics and the manager.</summary>
    private static Camera BoardScene()
    {
        Camera camera = new GameObject("GUI Camera").AddComponent<Camera>();
        camera.orthographic = true;
        // An aspect of 1.6 with the default orthographic size of 5 gives the 16 by 10 view the
        // tests measure.
        camera.aspect = 1.6f;
        camera.transform.position = new Vector3(0f, 0f, -10f);
        // The 0.02 s step is set before Awake, as Make sets every field.
        Make<UnscaledPhysicsController>("Unscaled Physics", ("_timeStep", 0.02f));
        Make<CrossPromotionManager>("Cross Promotion");
        return camera;
    }

    [Fact]
    public void SetAdsParsesAGoodLineOnlyAndAvailableAdsAreHandedOutOneARequest()
    {
        CrossPromotionManager manager = Make<CrossPromotionManager>("Cross Promotion");
        // This line lacks the second pair of fields and is expected to leave the manager
        // uninitialized; with that pair added, IsInitialized turns true.
        manager.SetAds("2#a.png#p1");
        Assert.False(manager.IsInitialized);
        manager.SetAds("2#a.png#p1#b.png#p2");
        Assert.True(manager.IsInitialized);

        // Ads start unavailable, so a request waits until an ad's image has come (the download is
        // the ad server's part: here the first ad is marked as its download would leave it).
        List<CrossPromotionAd> handed = new List<CrossPromotionAd>();
        manager.GetNextAd(ad => handed.Add(ad));
        Assert.Empty(handed);
        // _adsList and _available are private, so the download's effect is set by reflection and
        // then announced with ImageDownloadedCallback.
        List<CrossPromotionAd> ads = (List<CrossPromotionAd>)typeof(CrossPromotionManager)
            .GetField("_adsList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(manager);
        typeof(CrossPromotionAd).GetField("_available", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ads[0], true);
        manager.ImageDownloadedCallback();
        manager.GetNextAd(ad => handed.Add(ad));
        // Two requests were made but only the one available ad is handed out; OnTouched returns
        // p1, the field after its image.
        Assert.Equal(new[] { "p1" }, handed.ConvertAll(ad => ad.OnTouched()));
    }

    [Fact]
    public void StartLaysBordersBoundsAndDockAroundTheViewAndRedoesThemWhenTheAspectChanges()
    {
        Camera camera = BoardScene();
        CrossPromotionController board = Board("Board");
        Engine.Frame();

        // View 16 x 10 around the camera, lowered by the bound offset of 1: x -8..8, y -5..3; the pop-up
        // sits at the top-left dock, half a unit in from the corner.
        Bounds bounds = UnscaledPhysicsController.instance.cameraBounds;
        Near(new Vector3(0f, -1f, 0f), bounds.center);
        Near(new Vector3(16f, 8f, 1f), bounds.size);
        // The four borders are expected in the order left, top, right, bottom, with their inner
        // faces on x -8, y 3, x 8 and y -5.
        Transform borders = board.transform.FindChild("Borders");
        Assert.Equal(4, borders.childCount);
        Assert.Equal(-8f, borders.GetChild(0).collider.bounds.max.x, 3);
        Assert.Equal(3f, borders.GetChild(1).collider.bounds.min.y, 3);
        Assert.Equal(8f, borders.GetChild(2).collider.bounds.min.x, 3);
        Assert.Equal(-5f, borders.GetChild(3).collider.bounds.max.y, 3);
        Transform popUp = GameObject.Find("Board PopUp").transform;
        Near(new Vector3(-7.5f, 2.5f, -1f), popUp.position);

        // At aspect 2 the view widens to 20 units, x -10 to 10, so the right border moves to 10
        // and the dock to -10 + 0.5 = -9.5, while the height stays 8.
        camera.aspect = 2f;
        Engine.Frame();
        Near(new Vector3(20f, 8f, 1f), UnscaledPhysicsController.instance.cameraBounds.size);
        Assert.Equal(10f, borders.GetChild(2).collider.bounds.min.x, 3);
        Near(new Vector3(-9.5f, 2.5f, -1f), popUp.position);
    }

    [Fact]
    public void ABubbleGoneWhileItDocksLetsTheNextAdIn()
    {
        BoardScene();
        GameObject prefab = Engine.Prefab("Bubble");
        prefab.AddComponent<Animator>();
        prefab.AddComponent<AdBubbleEventHandler>();
        prefab.AddComponent<BubbleController>();
        CrossPromotionController board = Board("Board");
        Engine.SetField(board, "bubblePrefab", prefab);
        Engine.Frame();
        // onNextAdReady is private, so the test calls it by reflection with each ad.
        MethodInfo adReady = typeof(CrossPromotionController).GetMethod("onNextAdReady", BindingFlags.Instance | BindingFlags.NonPublic);

        adReady.Invoke(board, new object[] { new CrossPromotionAd("p1", "a.png") });
        Engine.Run(0.5f);
        // Half a second in, the bubble is destroyed while it is still docking; the next ad is then
        // expected to get a bubble anyway, with url p2.
        Object.Destroy(Object.FindObjectOfType<BubbleController>().gameObject);
        Engine.Run(0.1f);
        adReady.Invoke(board, new object[] { new CrossPromotionAd("p2", "b.png") });
        Assert.Equal("p2", Object.FindObjectOfType<BubbleController>().url);
    }

    [Fact]
    public void ExitBubbleModeClearsEveryBoardsBubblesAndBackground()
    {
        BoardScene();
        CrossPromotionController[] boards = { Board("Board 1"), Board("Board 2") };
        Engine.Frame();
        List<BubbleController> bubbles = new List<BubbleController>();
        foreach (CrossPromotionController board in boards)
        {
            BubbleController bubble = new GameObject("Bubble").AddComponent<BubbleController>();
            bubbles.Add(bubble);
            board.activeBubbles.Add(bubble);
            // Both the list and the count are set, since ExitBubbleMode is expected to reset each.
            board.activeBubbleCount = 1;
            Assert.True(GameObject.Find(board.name + " Background").collider.enabled);
        }

        CrossPromotionManager.GetInstance().ExitBubbleMode();
        Engine.Frame();
        foreach (CrossPromotionController board in boards)
        {
            GameObject background = GameObject.Find(board.name + " Background");
            Assert.Equal(0, board.activeBubbleCount);
            Assert.Empty(board.activeBubbles);
            Assert.False(background.GetComponent<BackgroundController>().isActive);
            Assert.False(background.collider.enabled);
        }
        // The bubbles are only checked after 1.1 s more, and by then each one is destroyed.
        Engine.Run(1.1f);
        Assert.All(bubbles, b => Assert.True(b == null));
    }

    [Fact]
    public void TwoSpheresEnterStayAndExitInUnscaledTimeWhileTimeStands()
    {
        // Init is called directly, with the 0.02 s step already set by Make.
        Make<UnscaledPhysicsController>("Unscaled Physics", ("_timeStep", 0.02f)).Init();
        UnscaledPhysicsObject[] spheres = new UnscaledPhysicsObject[2];
        ContactLog[] logs = new ContactLog[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject go = new GameObject("Sphere " + i);
            // Default spheres of radius 0.5 at x 0 and x 1.5 leave a gap of 0.5 between their
            // surfaces.
            go.transform.position = new Vector3(1.5f * i, 0f, 0f);
            go.AddComponent<SphereCollider>();
            spheres[i] = go.AddComponent<UnscaledPhysicsObject>();
            logs[i] = go.AddComponent<ContactLog>();
        }
        // At 5 units a second the first sphere touches the second after 0.1 s of real time; the
        // velocity is given before the sphere's first frame.
        spheres[0].velocity = new Vector3(5f, 0f, 0f);
        Engine.Frame();
        // With scaled time stopped, the contacts below still happen, and Time.time staying put
        // shows that scaled time never moved.
        Time.timeScale = 0f;
        float time = Time.time;
        // After 0.05 s the gap is only half closed, 0.25 left, so no contact yet.
        Engine.Run(0.05f);
        Assert.Empty(logs[0].log);
        Engine.Run(0.1f);
        // Stopping the sphere while touching keeps the contact, so stay messages follow the enter.
        spheres[0].velocity = Vector3.zero;
        Engine.Run(0.2f);
        // Moving the sphere to x -3 parts the two, which ends the contact with exit.
        spheres[0].transform.position = new Vector3(-3f, 0f, 0f);
        Engine.Run(0.1f);

        Assert.Equal(time, Time.time);
        for (int i = 0; i < 2; i++)
        {
            // Each side sees exactly one enter, at least one stay and one exit, with the other
            // sphere as its partner.
            Assert.Matches("^enter( stay)+ exit$", string.Join(" ", logs[i].log));
            Assert.Same(spheres[1 - i], logs[i].other);
        }
    }

    [Fact]
    public void ACircleOnABoxNarrowerThanItTouchesTheBoxTop()
    {
        Make<UnscaledPhysicsController>("Unscaled Physics", ("_timeStep", 0.02f)).Init();
        GameObject box = new GameObject("Box");
        // A 0.2 by 0.2 box has its top at y 0.1; the default circle of radius 0.5 at y 0.4 reaches
        // down to -0.1, so the two overlap from the start.
        box.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
        box.AddComponent<UnscaledPhysicsObject>().Is3D = false;
        GameObject circle = new GameObject("Circle");
        circle.transform.position = new Vector3(0f, 0.4f, 0f);
        circle.AddComponent<CircleCollider2D>();
        circle.AddComponent<UnscaledPhysicsObject>().Is3D = false;
        ContactLog log = circle.AddComponent<ContactLog>();
        Engine.Run(0.1f);
        Assert.Equal("enter", log.log[0]);
        // The circle's contact normal is expected straight up, off the box top, even though the
        // circle is wider than the box.
        Near(Vector3.up, log.normal);
    }
}
