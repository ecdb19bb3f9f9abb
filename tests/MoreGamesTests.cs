/*
 * Tests for the ad SDK's interstitial and more-games screens. Each test runs against a MoreGames
 * object whose lists hold numbered entries, so an assertion can tell which entry a widget shows.
 * The interstitial test advances time with Engine.Run to watch banners rotate and dots change
 * colour, and checks that clicks open the right banner url. The more-games test checks that slots
 * fill in order, that spare slots are hidden and that Install opens its game's url.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MoreGamesTests : EngineTest
{
    /// <summary>The ad SDK's MoreGames with that many listed games and three banner games.</summary>
    private static MoreGames Games(int count)
    {
        return Make<MoreGames>("MoreGames",
            ("m_titles", Names("Game", count)), ("m_descriptions", Names("About", count)),
            ("m_urls", Names("http://game/", count)), ("m_icons", Textures(count)),
            ("m_bannerTitles", Names("Title", 3)), ("m_bannerUrls", Names("http://banner/", 3)),
            ("m_bannerIcons", Textures(3)), ("big_sprite", Textures(3)));
    }

    private static string[] Names(string prefix, int count)
    {
        return Enumerable.Range(0, count).Select(i => prefix + i).ToArray();
    }

    private static Texture2D[] Textures(int count)
    {
        return Enumerable.Range(0, count).Select(i => new Texture2D()).ToArray();
    }

    /// <summary>
    /// A null parent leaves the widget at the root.
    /// </summary>
    private static GameObject Widget<T>(string name, Transform parent = null) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.AddComponent<T>();
        return go;
    }

    [Fact]
    public void InterstitialRotatesBannersEveryTwoSecondsAndOpensTheCurrentOne()
    {
        MoreGames games = Games(2);
        UIGrid grid = new GameObject("Grid").AddComponent<UIGrid>();
        grid.gameObject.AddComponent<UICenterOnChild>();
        // The banners sit under a grid with UICenterOnChild, so the current banner is centred at x
        // 0, as the check on banners[1] shows.
        GameObject[] banners = Enumerable.Range(1, 3).Select(i => Widget<UITexture>("Banner" + i, grid.transform)).ToArray();
        GameObject[] dots = Enumerable.Range(0, 3).Select(i => Widget<UISprite>("Dot" + i)).ToArray();
        // The same three banners serve as both sprites and bigPic.
        UISdkInterstitial ad = Make<UISdkInterstitial>("Interstitial", ("sprites", banners), ("dots", dots),
            ("bigPic", banners), ("uigrid", grid), ("iconObj", Widget<UITexture>("Icon")),
            ("lable_gameName", Widget<UILabel>("Name")), ("lable_pinglunNum", Widget<UILabel>("Count")),
            ("btnDownload", new GameObject("Download")), ("btnClose", new GameObject("Close")));
        UILabel name = ad.lable_gameName.GetComponent<UILabel>(), counts = ad.lable_pinglunNum.GetComponent<UILabel>();
        Color[] Dots() => dots.Select(d => d.GetComponent<UISprite>().color).ToArray();

        // 0.2 s is before the first two-second rotation, so banner 0 is current.
        Engine.Run(0.2f);
        Assert.Equal(games.big_sprite, banners.Select(b => b.GetComponent<UITexture>().mainTexture));
        Assert.Equal("Title0", name.text);
        Assert.Same(games.m_bannerIcons[0], ad.iconObj.GetComponent<UITexture>().mainTexture);
        // Only the count label's shape is checked, not its values.
        Assert.Matches(@"^\([1-4],\d{1,3}\)$", counts.text);
        Assert.Equal(new[] { Color.white, Color.gray, Color.gray }, Dots());
        string first = counts.text;

        // At 2.2 s one rotation has happened, so banner index 1 is current.
        Engine.Run(2f);
        Assert.Equal("Title1", name.text);
        Assert.Equal(new[] { Color.gray, Color.white, Color.gray }, Dots());
        Assert.Equal(0f, banners[1].transform.position.x, 3);
        Engine.Click(ad.btnDownload);
        Assert.Equal("http://banner/1", Engine.OpenedUrl);
        // Clicking a banner opens that banner's url even when it is not the current one.
        Engine.Click(banners[2]);
        Assert.Equal("http://banner/2", Engine.OpenedUrl);

        // At 6.2 s rotations have happened at 2, 4 and 6 s: 1, 2, then 3 mod 3 = 0, so banner 0 is
        // current again.
        Engine.Run(4f);
        Assert.Equal("Title0", name.text);
        // The count text matches the first reading, so it is tied to the banner index rather than
        // drawn anew each time.
        Assert.Equal(first, counts.text);
        Assert.Equal(new[] { Color.white, Color.gray, Color.gray }, Dots());
        Engine.Click(ad.btnClose);
        Assert.False(ad.gameObject.activeSelf);
    }

    [Fact]
    public void MoreGamesFillsOneSlotAGameHidesTheRestAndInstallOpensItsUrl()
    {
        MoreGames games = Games(2);
        // There are three slots for two games, so the last slot should end up hidden.
        GameObject[] slots = Enumerable.Range(0, 3).Select(i => new GameObject("Item" + i)).ToArray();
        foreach (GameObject slot in slots)
        {
            Widget<UITexture>("Icon", slot.transform);
            Widget<UILabel>("Title", slot.transform);
            Widget<UILabel>("Des", slot.transform);
            Widget<UIButton>("Install", slot.transform);
        }
        Make<UISdkMoreGame>("More Games", ("allIconObj", slots));
        // One frame lets the screen fill its slots.
        Engine.Frame();

        Assert.Equal(new[] { "Game0", "Game1" }, slots.Take(2).Select(s => s.transform.FindChild("Title").GetComponent<UILabel>().text));
        Assert.Equal("About1", slots[1].transform.FindChild("Des").GetComponent<UILabel>().text);
        Assert.Same(games.m_icons[1], slots[1].GetComponentInChildren<UITexture>().mainTexture);
        Assert.Equal(new[] { true, true, false }, slots.Select(s => s.activeSelf));
        Engine.Click(slots[1].transform.FindChild("Install").gameObject);
        Assert.Equal("http://game/1", Engine.OpenedUrl);
    }
}
