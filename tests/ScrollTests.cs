using UnityEngine;
using Xunit;

public class ScrollTests : Menus
{
    [Fact]
    public void DragPicksTheNextOrThePreviousItemWithWrapAround()
    {
        Boot();
        TeamScroll scroll = Scroll();
        Engine.Frame();
        Assert.Equal("Brazil", scroll.nameLabel.text);
        Assert.Equal("Spain", Drag(scroll, 600f, 300f));
        Assert.Equal("Italy", Drag(scroll, 300f, 600f));
        Assert.Equal("Brazil", Drag(scroll, 500f, 460f));

        scroll.scrollTf.localPosition = new Vector3(-2f, 0f, 0f);
        Engine.Frame();
        Assert.Equal(TeamIds.Italy, scroll.SelectedTeam);
        Assert.Equal("Brazil", Drag(scroll, 600f, 300f));
        Assert.Equal("Spain", Drag(scroll, 300f, 600f));
    }

    private static string Drag(TeamScroll scroll, float fromX, float toX)
    {
        Engine.Mouse(new Vector3(fromX, 320f, 0f), true);
        Engine.Frame();
        Engine.Mouse(new Vector3(toX, 320f, 0f), true);
        Engine.Frame();
        Engine.Mouse(new Vector3(toX, 320f, 0f), false);
        Engine.Frame();
        return scroll.nameLabel.text;
    }
}
