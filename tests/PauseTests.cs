/*
 * Tests for the play HUD and pause menu that Menus.Hud builds. PlayLevel boots and registers the
 * HUD as the Shootout level, so restart and main-menu run through real level loads. Pausing must
 * set the time scale to 0 and pause the audio together, and every way out must restore both. A
 * mute made in the pause menu must outlive a restart.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PauseTests : Menus
{
    [Fact]
    public void HudShowsTheRoundAndTicksTheClockInTheLastTenSeconds()
    {
        HUD hud = Hud();
        Engine.Frame();
        // 75 s shows as minutes and seconds, 01:15. Above ten seconds there is no tick.
        hud.DisplayTime(75f);
        Assert.Equal(("01:15", false), (hud.timeLabel.text, hud.audio.isPlaying));
        // Reaching ten seconds starts the clock clip on a loop.
        hud.DisplayTime(10f);
        Assert.Equal((true, true), (hud.audio.isPlaying, hud.audio.loop));
        Assert.Same(hud.m_clock, hud.audio.clip);
        // Going back above ten seconds stops the tick.
        hud.DisplayTime(25f);
        Assert.False(hud.audio.isPlaying);
        hud.DisplayTime(5f);
        // At zero the label reads 00:00 and the tick stops.
        hud.DisplayTime(0f);
        Assert.Equal(("00:00", false), (hud.timeLabel.text, hud.audio.isPlaying));

        hud.DisplayScore(3);
        hud.DisplayHighScore(9);
        hud.DisplayTarget(2);
        hud.DisplayBall(5);
        Assert.Equal(new[] { "3", "9", "2", "5" }, new[] { hud.scoreLabel.text, hud.highScoreLabel.text, hud.targetLabel.text, hud.ballLabel.text });
    }

    private static HUD PlayLevel()
    {
        // Boot comes first because the HUD needs CytarenSdk.
        Boot();
        Engine.RegisterLevel("Shootout", () => Hud());
        Engine.LoadLevel("Shootout");
        Engine.Frame();
        return Object.FindObjectOfType<HUD>();
    }

    [Fact]
    public void PauseButtonOrEscapeStopsTimeAndAudioUntilResumedOrLeft()
    {
        HUD hud = PlayLevel();
        Click(hud, "pauseBtn");
        Engine.Frame();
        MenuPause pause = Object.FindObjectOfType<MenuPause>();
        Assert.Equal((0f, true), (Time.timeScale, AudioListener.pause));
        // The pause menu is made under the UI Root.
        Assert.Same(GameObject.Find("UI Root").transform, pause.transform.parent);
        Click(pause, "resumeBtn");
        Engine.Frame();
        Assert.True(pause == null);
        Assert.Equal((1f, false), (Time.timeScale, AudioListener.pause));

        // The first Escape opens the pause menu and the second closes it.
        Engine.KeyUp(KeyCode.Escape);
        Engine.Frame();
        Engine.Frame();
        Assert.Equal((0f, true), (Time.timeScale, AudioListener.pause));
        Engine.KeyUp(KeyCode.Escape);
        Engine.Frame();
        Engine.Frame();
        Assert.Null(Object.FindObjectOfType<MenuPause>());
        Assert.Equal((1f, false), (Time.timeScale, AudioListener.pause));

        // A double click before a frame must still leave only one pause menu.
        Click(hud, "pauseBtn");
        Click(hud, "pauseBtn");
        Engine.Frame();
        Assert.Single(Object.FindObjectsOfType<MenuPause>());
        Click(Object.FindObjectOfType<MenuPause>(), "mainMenuBtn");
        Engine.Frame();
        Assert.Equal("Menu Home", Application.loadedLevelName);
        // Leaving for the home menu must undo the pause.
        Assert.Equal((1f, false), (Time.timeScale, AudioListener.pause));
    }

    [Fact]
    public void PauseRestartReloadsTheLevelAndSoundMutesWithItsSprite()
    {
        HUD hud = PlayLevel();
        List<string> loaded = new List<string>();
        // The hook is added after the first load, so only the restart's reload is recorded.
        Engine.LevelLoaded += loaded.Add;
        Click(hud, "pauseBtn");
        Engine.Frame();
        MenuPause pause = Object.FindObjectOfType<MenuPause>();
        UISprite sprite = pause.soundBtn.GetComponent<UISprite>();
        Assert.Equal("sound1", sprite.spriteName);
        Click(pause, "soundBtn");
        Assert.Equal((0f, "sound2"), (AudioListener.volume, sprite.spriteName));

        Click(pause, "restartBtn");
        Engine.Frame();
        Assert.Equal(new[] { "Shootout" }, loaded);
        Assert.True(hud == null);
        Assert.Equal((1f, false), (Time.timeScale, AudioListener.pause));

        // This frame lets the new HUD start before its pause button is clicked.
        Engine.Frame();
        Click(Object.FindObjectOfType<HUD>(), "pauseBtn");
        Engine.Frame();
        pause = Object.FindObjectOfType<MenuPause>();
        sprite = pause.soundBtn.GetComponent<UISprite>();
        // The new pause menu starts muted because the volume is still 0.
        Assert.Equal("sound2", sprite.spriteName);
        Click(pause, "soundBtn");
        Assert.Equal((1f, "sound1"), (AudioListener.volume, sprite.spriteName));
    }
}
