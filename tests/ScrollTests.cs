/*
 * Drags the team scroll with the mouse and checks which team is selected, and that its name is
 * shown, once the scroll has settled.
 */
using UnityEngine;
using Xunit;

public class ScrollTests : Menus
{
    [Fact]
    public void DragCentresAndSelectsTheNextOrThePreviousItemWithWrapAround()
    {
        Boot();
        Engine.Run(3.1f);
        TeamScroll scroll = Scroll();
        Engine.Frame();
        Assert.Equal("Brazil", scroll.nameLabel.text);
        // Starting from Brazil, a 300 px leftward drag moves on to Spain and rightward drags step
        // back, wrapping from Brazil to Italy; a short 40 px drag leaves Italy selected.
        Assert.Equal(TeamIds.Spain, Drag(scroll, 600f, 300f));
        Assert.Equal(TeamIds.Brazil, Drag(scroll, 300f, 600f));
        Assert.Equal(TeamIds.Italy, Drag(scroll, 300f, 600f));
        Assert.Equal(TeamIds.Italy, Drag(scroll, 500f, 460f));
        Assert.Equal(TeamIds.Brazil, Drag(scroll, 600f, 300f));
    }

    /// <summary>The team selected once the panel has settled, which is also the name shown.</summary>
    private static TeamIds Drag(TeamScroll scroll, float fromX, float toX)
    {
        Engine.Mouse(new Vector3(fromX, 320f, 0f), true);
        Engine.Frame();
        Engine.Mouse(new Vector3(toX, 320f, 0f), true);
        Engine.Frame();
        Engine.Mouse(new Vector3(toX, 320f, 0f), false);
        Engine.Run(1.5f);
        Assert.Equal(scroll.SelectedTeam.ToString(), scroll.nameLabel.text);
        return scroll.SelectedTeam;
    }
}
