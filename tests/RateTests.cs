/*
 * Walks the rate prompt through its three exits: declining or pressing Escape only destroys it,
 * while accepting records the rating and opens a Google Play store page.
 */
using UnityEngine;
using Xunit;

public class RateTests : Menus
{
    [Fact]
    public void YesMarksRatedAndOpensTheStorePageNoAndEscapeOnlyClose()
    {
        Boot();
        GameObject prefab = RatePrefab();
        UIRate rate = Open(prefab);
        Click(rate, "m_no");
        Engine.Frame();
        // Unity's overloaded equality makes a destroyed component compare equal to null, so this
        // checks that the prompt closed.
        Assert.True(rate == null);
        rate = Open(prefab);
        Engine.KeyUp(KeyCode.Escape);
        Engine.Frame();
        Assert.True(rate == null);
        Assert.Equal((false, null), (Configuration.GetInstance().Rated, Engine.OpenedUrl));

        rate = Open(prefab);
        Click(rate, "m_yes");
        Engine.Frame();
        Assert.True(rate == null);
        Assert.True(Configuration.GetInstance().Rated);
        Assert.StartsWith("https://play.google.com/store/apps/details?id=", Engine.OpenedUrl);
    }

    private static UIRate Open(GameObject prefab)
    {
        UIRate rate = ((GameObject)Object.Instantiate(prefab)).GetComponent<UIRate>();
        Engine.Frame();
        return rate;
    }
}
