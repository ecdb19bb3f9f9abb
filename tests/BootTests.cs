/*
 * Tests that the boot level hands off to the home menu and that Main is kept across loads and
 * alone. Also tests that MenuHandler navigates back through the scenes it loaded.
 */
using UnityEngine;
using Xunit;

public class BootTests : EngineTest
{
    [Fact]
    public void BootLoadsTheHomeMenuAfterThreeSeconds()
    {
        Boot();
        // At 2.5 s the game is still in Main and by 3.5 s it has moved on, so the switch falls
        // between.
        Engine.Run(2.5f);
        Assert.Equal("Main", Application.loadedLevelName);
        Engine.Run(1f);
        Assert.Equal("Menu Home", Application.loadedLevelName);
        Assert.NotNull(Object.FindObjectOfType<Main>());
    }

    [Fact]
    public void ASecondMainDestroysItself()
    {
        Boot();
        // Main from Boot already exists, so this second one is expected gone after one frame.
        Main second = Make<Main>("Main 2");
        Engine.Frame();
        Assert.True(second == null);
        Assert.Single(Object.FindObjectsOfType<Main>());
    }

    [Fact]
    public void MenuHandlerReturnsToTheSceneBefore()
    {
        Engine.LoadLevel("Menu Home");
        MenuHandler.GetInstance().LoadScene("Menu Modes");
        Engine.Frame();
        MenuHandler.GetInstance().LoadScene("Menu Teams");
        Engine.Frame();
        // Each back step returns one scene: Teams to Modes, then Modes to Home.
        MenuHandler.GetInstance().LoadPrevScene();
        Engine.Frame();
        Assert.Equal("Menu Modes", Application.loadedLevelName);
        MenuHandler.GetInstance().LoadPrevScene();
        Engine.Frame();
        Assert.Equal("Menu Home", Application.loadedLevelName);
    }
}
