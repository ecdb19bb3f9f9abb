/*
 * Tests for the home, modes, loading and results menus, built in code by the Menus helpers and
 * driven through NGUI clicks and Escape key-ups. A test that follows a menu across levels first
 * registers a builder with Engine.RegisterLevel, so every LoadLevel, including one a button
 * triggers, builds a fresh menu. The checks read the loaded level name, the mode in Configuration
 * and the sound state. AudioListener.volume is global, so a mute outlives a reload, and the sound
 * checks rely on that.
 */
using AlbeTix.IxviRo.CrossPromotion;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuTests : Menus
{
    [Fact]
    public void HomePlayOpensModesThroughTheHandlerAndSoundMutesWithItsSprite()
    {
        // With the builder registered, the reload below and the return from the modes menu each
        // get a new MenuMain.
        Engine.RegisterLevel("Menu Home", () => Home());
        Engine.LoadLevel("Menu Home");
        // One frame lets the new menu start before its buttons are read.
        Engine.Frame();
        MenuMain menu = Object.FindObjectOfType<MenuMain>();
        UISprite sprite = menu.soundBtn.GetComponent<UISprite>();
        Assert.Equal("sound1", sprite.spriteName);
        Click(menu, "soundBtn");
        // Muting sets the global volume to 0 and swaps both the shown sprite and the UIButton's
        // normalSprite, so the button's own state does not restore the old sprite.
        Assert.Equal((0f, "sound2", "sound2"), (AudioListener.volume, sprite.spriteName, menu.soundBtn.GetComponent<UIButton>().normalSprite));

        // The reloaded menu must show sound2 at once, since the volume is still 0 from the click
        // above.
        Engine.LoadLevel("Menu Home");
        Engine.Frame();
        menu = Object.FindObjectOfType<MenuMain>();
        sprite = menu.soundBtn.GetComponent<UISprite>();
        Assert.Equal("sound2", sprite.spriteName);
        Click(menu, "soundBtn");
        Assert.Equal((1f, "sound1"), (AudioListener.volume, sprite.spriteName));

        Click(menu, "playBtn");
        Engine.Frame();
        Assert.Equal("Menu Modes", Application.loadedLevelName);
        // Going back only works if the handler recorded the home level when play opened the modes
        // menu.
        MenuHandler.GetInstance().LoadPrevScene();
        Engine.Frame();
        Assert.Equal("Menu Home", Application.loadedLevelName);
        Engine.Frame();
        // m_play is a second play field, and Menu gave it its own child button.
        Click(Object.FindObjectOfType<MenuMain>(), "m_play");
        Engine.Frame();
        Assert.Equal("Menu Modes", Application.loadedLevelName);
    }

    [Fact]
    public void HomeEscapeLeavesBubbleModeElseQuits()
    {
        Home();
        // While the promotion manager is in bubble mode, Escape must not request a quit.
        CrossPromotionManager promotion = Make<CrossPromotionManager>("Cross Promotion");
        promotion.isInBubbleMode = true;
        Engine.Frame();
        Engine.KeyUp(KeyCode.Escape);
        Engine.Frame();
        Assert.False(Engine.QuitRequested);
        promotion.isInBubbleMode = false;
        Engine.KeyUp(KeyCode.Escape);
        Engine.Frame();
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void EachModeSetsTheModeAndOpensTeamsTutorialItsLevelBackAndEscapeHome()
    {
        // Each case is a button, its m_ twin or null for Escape, then the expected mode and level.
        Engine.RegisterLevel("Menu Modes", () => Modes());
        (string, ModeIds, string)[] cases = {
            ("shootoutBtn", ModeIds.Shootout, "Menu Teams"), ("m_shootout", ModeIds.Shootout, "Menu Teams"),
            ("wallBtn", ModeIds.Wall, "Menu Teams"), ("m_wall", ModeIds.Wall, "Menu Teams"),
            ("timeAttackBtn", ModeIds.TimeAttack, "Menu Teams"), ("m_timeAttack", ModeIds.TimeAttack, "Menu Teams"),
            ("targetBtn", ModeIds.Target, "Menu Teams"), ("m_target", ModeIds.Target, "Menu Teams"),
            ("tutorialBtn", ModeIds.Unknown, "Tutorial"), ("m_tutorial", ModeIds.Unknown, "Tutorial"),
            ("backBtn", ModeIds.Penalty, "Menu Home"), ("m_back", ModeIds.Penalty, "Menu Home"), (null, ModeIds.Penalty, "Menu Home") };
        foreach ((string button, ModeIds mode, string level) in cases)
        {
            Engine.LoadLevel("Menu Modes");
            Engine.Frame();
            // Resetting to Penalty before each press shows what a button sets: the tutorial
            // buttons set Unknown, while back and Escape leave Penalty.
            Configuration.GetInstance().Mode = ModeIds.Penalty;
            if (button == null)
                Engine.KeyUp(KeyCode.Escape);
            else
                Click(Object.FindObjectOfType<MenuModes>(), button);
            Engine.Frame();
            // The button is in both tuples, so a failing case names itself.
            Assert.Equal((button, mode, level), (button, Configuration.GetInstance().Mode, Application.loadedLevelName));
        }
    }

    [Fact]
    public void LoadingOpensTheTutorialUntilDoneThenTheChosenModeElseModes()
    {
        // No mode has been chosen yet in this test, so loading with the tutorial done falls back
        // to the modes menu.
        Assert.Equal("Menu Modes", Loading(true));
        foreach ((ModeIds mode, string level) in new[] { (ModeIds.Shootout, "Shootout"), (ModeIds.Wall, "Wall"),
                                                         (ModeIds.TimeAttack, "Time Attack"), (ModeIds.Target, "Targets") })
        {
            Configuration.GetInstance().Mode = mode;
            Assert.Equal(level, Loading(true));
        }
        // Target is still the chosen mode here, yet an unfinished tutorial takes precedence.
        Assert.Equal("Tutorial", Loading(false));
    }

    /// <summary>
    /// Sets the flag, builds the loading menu, runs the one frame it needs to choose, and returns
    /// the level it loaded.
    /// </summary>
    private static string Loading(bool tutorialDone)
    {
        Configuration.GetInstance().TutorialComplete = tutorialDone;
        Make<MenuLoading>("Menu Loading");
        Engine.Frame();
        return Application.loadedLevelName;
    }

    [Fact]
    public void ResultsShowTheScoresRestartReloadsMenuGoesHomeEscapeToModes()
    {
        // Boot is needed because GameOver needs CytarenSdk.
        Boot();
        Engine.RegisterLevel("Shootout", () => GameOver());
        List<string> loaded = new List<string>();
        Engine.LevelLoaded += loaded.Add;
        Engine.LoadLevel("Shootout");
        Engine.Frame();
        MenuGameOver results = Object.FindObjectOfType<MenuGameOver>();
        results.DisplayScore(12);
        results.DisplayHighScore(30);
        Assert.Equal(("12", "30"), (results.scoreLabel.text, results.highScoreLabel.text));

        Click(results, "restartBtn");
        Engine.Frame();
        // Two loads: the first one, then the reload that restart caused.
        Assert.Equal(new[] { "Shootout", "Shootout" }, loaded);
        // Unity's == reports a destroyed object as null, so this proves the old menu was
        // destroyed.
        Assert.True(results == null);
        // This frame lets the rebuilt results menu start before its button is clicked.
        Engine.Frame();
        Click(Object.FindObjectOfType<MenuGameOver>(), "menuBtn");
        Engine.Frame();
        Assert.Equal("Menu Home", Application.loadedLevelName);

        Engine.LoadLevel("Shootout");
        Engine.Frame();
        Engine.KeyUp(KeyCode.Escape);
        Engine.Frame();
        Assert.Equal("Menu Modes", Application.loadedLevelName);
    }
}
