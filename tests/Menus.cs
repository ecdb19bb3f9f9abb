using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The menu levels as their scenes hold them, built in code: every button a menu names is its own
/// object (an NGUI sprite and button on it) under the menu, team pickers with their items, a UI camera.
/// </summary>
public abstract class Menus : EngineTest
{
    private const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>A component on go with its fields set, and a new child button for each button field left empty.</summary>
    protected static T Menu<T>(GameObject go, params (string field, object value)[] fields) where T : Component
    {
        go.SetActive(false);
        T menu = go.AddComponent<T>();
        foreach ((string field, object value) in fields)
            Engine.SetField(menu, field, value);
        foreach (FieldInfo f in typeof(T).GetFields(Fields))
            if (f.FieldType == typeof(MyButton.Button) && f.GetValue(menu) == null)
            {
                MyButton.Button b = Button(f.Name);
                b.gameObject.AddComponent<UISprite>();
                b.gameObject.AddComponent<UIButton>();
                b.transform.parent = go.transform;
                f.SetValue(menu, b);
            }
        go.SetActive(true);
        return menu;
    }

    /// <summary>The value of a field, private ones too.</summary>
    protected static object Get(object o, string field)
    {
        return o.GetType().GetField(field, Fields).GetValue(o);
    }

    /// <summary>NGUI's click on the button a menu holds in that field.</summary>
    protected static void Click(Component menu, string field)
    {
        Engine.Click(((Component)Get(menu, field)).gameObject);
    }

    /// <summary>A click on the button a toggle shows now.</summary>
    protected static void Click(ToggleButton toggle)
    {
        Engine.Click(toggle.Current.gameObject);
    }

    /// <summary>A toggle with one button a state: 0 equipped, 1 bought, 2 locked.</summary>
    protected static ToggleButton Toggle(string name)
    {
        return Make<ToggleButton>(name, ("m_objects", new List<MyButton.Button> {
            Button(name + " 0"), Button(name + " 1"), Button(name + " 2") }));
    }

    protected static MenuMain Home()
    {
        return Menu<MenuMain>(new GameObject("Menu Main"), ("m_sound", Toggle("Sound")));
    }

    protected static MenuModes Modes()
    {
        return Menu<MenuModes>(new GameObject("Menu Modes"));
    }

    protected static Camera UICamera()
    {
        Camera cam = new GameObject("UI Camera").AddComponent<Camera>();
        cam.orthographic = true;
        cam.orthographicSize = 1f;
        cam.transform.position = new Vector3(0f, 0f, -10f);
        return cam;
    }

    /// <summary>Items one unit (320 px) apart under a scroll panel; the centre is the screen's.</summary>
    protected static Transform Items(string name, TeamIds[] ids, List<GameObject> made)
    {
        Transform scroll = new GameObject(name + " Scroll").transform;
        for (int i = 0; i < ids.Length; i++)
        {
            GameObject item = new GameObject(ids[i].ToString());
            item.transform.parent = scroll;
            item.transform.localPosition = new Vector3(i, 0f, 0f);
            made.Add(item);
        }
        return scroll;
    }

    protected static readonly TeamIds[] Ids = { TeamIds.Brazil, TeamIds.Spain, TeamIds.Italy };

    protected static TeamDisplay Display(string name, Camera cam)
    {
        List<GameObject> items = new List<GameObject>();
        Transform scroll = Items(name, Ids, items);
        List<GUITeam> teams = new List<GUITeam>();
        foreach (GameObject item in items)
        {
            GameObject lockObj = new GameObject("Lock");
            lockObj.transform.parent = item.transform;
            teams.Add(new GUITeam { m_teamId = Ids[teams.Count], m_name = item.name, lockObj = lockObj, teamObj = item, m_texture = item });
        }
        return Menu<TeamDisplay>(new GameObject(name), ("uicamera", cam), ("CenterOn", new GameObject(name + " Center")),
            ("scrollTf", scroll), ("m_teams", teams.ToArray()), ("nameLabel", Label(name + " Name")), ("distance", 50f), ("itemWidth", 1f));
    }

    /// <summary>The rate prompt's prefab, as MenuTeams holds it.</summary>
    protected static GameObject RatePrefab()
    {
        return Menu<UIRate>(Engine.Prefab("Rate")).gameObject;
    }

    /// <summary>Its pieces are made before the menu's own object. Needs the store (Boot).</summary>
    protected static MenuTeams Teams()
    {
        // The menu's object comes first, so its Start, which locks unbought power-ups, runs first.
        GameObject go = new GameObject("Menu Teams");
        Camera cam = UICamera();
        (string, object)[] fields = { ("m_team", Display("Team", cam)), ("m_oponent", Display("Oponent", cam)),
            ("m_power", Toggle("Power")), ("m_curve", Toggle("Curve")), ("m_points", Toggle("Points")),
            ("m_teamsInvalid", Engine.Prefab("Teams Invalid").AddComponent<PromptTeamsInvalid>()), ("m_rateUIPRFB", RatePrefab()) };
        return Menu<MenuTeams>(go, fields);
    }

    /// <summary>A play level's HUD under the UI root, with the pause menu's prefab. Needs CytarenSdk (Boot).</summary>
    protected static HUD Hud()
    {
        new GameObject("UI Root").AddComponent<UIRoot>();
        return Menu<HUD>(new GameObject("HUD"), ("pauseObj", Menu<MenuPause>(Engine.Prefab("Pause")).gameObject), ("m_clock", new AudioClip()),
            ("timeLabel", Label("Time")), ("scoreLabel", Label("Score")), ("highScoreLabel", Label("High Score")),
            ("targetLabel", Label("Targets")), ("ballLabel", Label("Balls")));
    }

    /// <summary>Needs CytarenSdk (Boot).</summary>
    protected static MenuGameOver GameOver()
    {
        return Menu<MenuGameOver>(new GameObject("Game Over"), ("scoreLabel", Label("Score")), ("highScoreLabel", Label("High Score")));
    }

    /// <summary>The store screen's team scroll over Brazil, Spain and Italy. Needs the store (Boot).</summary>
    protected static TeamScroll Scroll()
    {
        List<GameObject> items = new List<GameObject>();
        Transform scroll = Items("Teams", Ids, items);
        return Menu<TeamScroll>(new GameObject("Team Scroll"), ("uicamera", UICamera()), ("CenterOn", new GameObject("Center")),
            ("scrollTf", scroll), ("m_objects", items.ConvertAll(i => i.transform).ToArray()), ("m_teams", Ids), ("itemWidth", 1f),
            ("nameLabel", Label("Name")), ("buyBtn", new GameObject("Buy").AddComponent<UIButton>()), ("distance", 50f),
            ("m_minimunDrag", 0.1f), ("m_touchArea", new Rect(0f, 0f, 1f, 1f)));
    }

    /// <summary>Ends this run and boots the next one, as a player's next session.</summary>
    protected static void NextSession()
    {
        Engine.Reset();
        NewProcess();
        Boot();
    }
}
