/*
 * Assembles the store level in code so tests can load it like a scene. Build creates the camera
 * and root, then hangs every button, toggle, scroll and prompt on the MenuStore component. Each
 * helper creates a named child and adds a component to it, and private fields that the menu reads
 * are filled through Engine.SetField.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The "Menu Store" level as its scene holds it: a UI camera (one unit a pixel) and root with the
/// store menu, its old-style buttons and buy toggles (buy button, then bought button), the NGUI
/// buttons, the team and power-up scrolls (items 400 px apart, each with Next, a name label and
/// the NGUI buy button it hides), and the buy and buy-failed prompt prefabs.
/// </summary>
public static class StoreScreen
{
    public static void Build()
    {
        Camera camera = Child("UI Camera", null).AddComponent<Camera>();
        camera.orthographic = true;
        // Half the screen height as the orthographic size is what makes one unit equal one pixel,
        // which the 400-unit item spacing depends on.
        camera.orthographicSize = Screen.height / 2f;
        camera.transform.position = new Vector3(0f, 0f, -10f);
        Transform root = Child("UI Root", null).AddComponent<UIRoot>().transform;
        MenuStore store = Child("Menu Store", root).AddComponent<MenuStore>();
        store.m_back = Button("Back", root);
        // Each Toggle call also hands back its buy button through out, stored in the matching
        // Enabled field that tests click directly.
        store.m_teamBuy = Toggle("Team Buy", root, out store.m_teamBuyEnabled);
        store.m_powerupBuy = Toggle("Powerup Buy", root, out store.m_powerupBuyEnabled);
        store.m_unlockAll = Toggle("Unlock All", root, out store.m_unlockAllEnabled);
        store.m_removeAds = Toggle("Remove Ads", root, out store.m_removeAdsEnabled);
        store.backBtn = Button("BackBtn", root);
        store.unlockAllBtn = Button("UnlockAllBtn", root);
        store.playBtn = Button("PlayBtn", root);
        store.teamBuyBtn = Button("TeamBuyBtn", root);
        store.powerBuyBtn = Button("PowerBuyBtn", root);
        // Teams sit 100 above centre and power-ups 100 below; Scroll uses that sign to give each
        // one the upper or lower half of the screen for touches.
        store.m_teams = Scroll<TeamScroll>("Teams", root, 100f, camera, 3, store.teamBuyBtn, store.m_teamBuy);
        Engine.SetField(store.m_teams, "m_teams", new[] { TeamIds.Brazil, TeamIds.Spain, TeamIds.Italy });
        store.m_powerups = Scroll<PowerupScroll>("Powerups", root, -100f, camera, 3, store.powerBuyBtn, store.m_powerupBuy);
        Engine.SetField(store.m_powerups, "m_powerups", new[] { PowerupIds.Power, PowerupIds.Curve, PowerupIds.Points });
        store.m_promptBuy = Prompt("Prompt Buy");
        store.m_promptBuyFail = Prompt("Prompt Buy Fail");
    }

    private static GameObject Child(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        return go;
    }

    private static MyButton.Button Button(string name, Transform parent)
    {
        return Child(name, parent).AddComponent<MyButton.Button>();
    }

    private static ToggleButton Toggle(string name, Transform parent, out MyButton.Button buy)
    {
        ToggleButton toggle = Child(name, parent).AddComponent<ToggleButton>();
        buy = Button(name + " Enabled", toggle.transform);
        // List order sets the toggle indices: 0 is the buy button and 1 the bought button, which
        // is what tests read back as CurrentIndex.
        Engine.SetField(toggle, "m_objects", new List<MyButton.Button> { buy, Button(name + " Bought", toggle.transform) });
        return toggle;
    }

    private static T Scroll<T>(string name, Transform root, float y, Camera camera, int count, MyButton.Button buy, ToggleButton toggle) where T : ScrollContainer
    {
        T scroll = Child(name, root).AddComponent<T>();
        scroll.transform.localPosition = new Vector3(0f, y, 0f);
        scroll.uicamera = camera;
        scroll.CenterOn = Child("Center", scroll.transform);
        scroll.scrollTf = Child("Scroll", scroll.transform).transform;
        scroll.m_objects = new Transform[count];
        for (int i = 0; i < count; i++)
        {
            scroll.m_objects[i] = Child("Item" + i, scroll.scrollTf).transform;
            // Item i sits at 400*i inside the scrolling transform, so three items sit at 0, 400
            // and 800.
            scroll.m_objects[i].localPosition = new Vector3(400f * i, 0f, 0f);
        }
        scroll.itemWidth = 400f;
        scroll.distance = 40f;
        scroll.m_minimunDrag = 0.1f;
        // In normalized screen units, y > 0 gives (0, 0.5, 1, 0.5), the upper half, and otherwise
        // (0, 0, 1, 0.5), the lower half.
        scroll.m_touchArea = new Rect(0f, y > 0f ? 0.5f : 0f, 1f, 0.5f);
        scroll.nameLabel = Child("Name", scroll.transform).AddComponent<UILabel>();
        scroll.nextBtn = Button("Next", scroll.transform);
        // The NGUI button goes on the same object as the old-style buy button, so hiding that
        // object hides both.
        scroll.buyBtn = buy.gameObject.AddComponent<UIButton>();
        Engine.SetField(scroll, "m_name", Child("Title", scroll.transform).AddComponent<GUIText>());
        Engine.SetField(scroll, "m_buy", toggle);
        return scroll;
    }

    private static PromptBuy Prompt(string name)
    {
        GameObject prompt = Engine.Prefab(name);
        GUIText product = Child("Product", prompt.transform).AddComponent<GUIText>();
        PromptBuy buy = prompt.AddComponent<PromptBuy>();
        Engine.SetField(buy, "m_product", product);
        return buy;
    }
}
