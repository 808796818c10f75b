/*
 * Covers the pause menu. Pausing zeroes timeScale and fixedDeltaTime, the sliders set music and
 * effects volume and are saved on close, and resuming restores 1 and 0.02. The assist screen's
 * toggles write the saved settings at once with inverted values, a toggle turned off storing 1,
 * and defaults bring the volumes to 0.65 and 0.75. The assist prompt opens by itself after about
 * 30 seconds and not again after a level change, or at once on the last life.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PauseTests : Play
{
    [Fact]
    public void PauseStopsTimeAndClosingSavesTheSlidersAndResumes()
    {
        PlayerController p = Level();
        PersistantCanvas canvas = Find<PersistantCanvas>();
        canvas.TogglePause();
        Host.Frames(2);
        PauseMenu menu = Find<PauseMenu>();
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, Time.fixedDeltaTime);
        Assert.False(menu.assist.activeSelf);

        menu.musicSlider.value = 0.2f;
        menu.sfxSlider.value = 0.3f;
        Host.Frames(1);
        Assert.Equal(0.2f, Find<MusicManager>().GetComponent<AudioSource>().volume);
        // A saved Guide_Toggle of 1 reaches the player on close as guideToggle false.
        PlayerPrefs.SetInt("Guide_Toggle", 1);
        canvas.TogglePause();
        Host.Frames(2);
        Assert.Null(Find<PauseMenu>());
        Assert.Equal(0.2f, PlayerPrefsManager.GetMasterVolume());
        Assert.Equal(0.3f, Find<VOSFXcontroller>().GetComponent<AudioSource>().volume);
        Assert.False(p.guideToggle);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0.02f, Time.fixedDeltaTime);
        Assert.False(GameMaster.gamePause);
    }

    [Fact]
    public void AssistTogglesFlipTheSavedSettingsAndDefaultsRestoreThem()
    {
        Level();
        Find<PersistantCanvas>().TogglePause();
        Host.Frames(2);
        PauseMenu menu = Find<PauseMenu>();
        menu.AssistScreenToggle();
        Host.Frames(1);
        AssistMode assist = Find<AssistMode>();
        Toggle guide = Get<Toggle>(assist, "jumpGuide");
        Toggle clouds = Get<Toggle>(assist, "luftCloud");
        Assert.True(guide.isOn);
        Assert.Equal(0, PlayerPrefsManager.GetToggleJumpGuide());

        guide.isOn = false;
        clouds.isOn = false;
        // Turning both toggles off stores 1 for each setting.
        Assert.Equal(1, PlayerPrefsManager.GetToggleJumpGuide());
        Assert.Equal(1, PlayerPrefsManager.GetToggleClouds());

        menu.musicSlider.value = 0.1f;
        assist.GuideCheckDefaults();
        // After the defaults the guide is saved as 1 and the clouds as 0, with the cloud toggle
        // back on.
        menu.SetDefaults();
        Assert.Equal(0.65f, menu.musicSlider.value);
        Assert.Equal(0.75f, menu.sfxSlider.value);
        Assert.Equal(1, PlayerPrefsManager.GetToggleJumpGuide());
        Assert.Equal(0, PlayerPrefsManager.GetToggleClouds());
        Assert.True(clouds.isOn);
    }

    [Fact]
    public void HelpScreenIsClosedFirstAndApplyAndRestartReloads()
    {
        PlayerController p = Level();
        PersistantCanvas canvas = Find<PersistantCanvas>();
        canvas.TogglePause();
        Host.Frames(2);
        Find<PauseMenu>().AssistScreenToggle();
        // With the assist screen open, TogglePause closes only that screen and the menu stays up.
        canvas.TogglePause();
        Host.Frames(1);
        Assert.NotNull(Find<PauseMenu>());
        Assert.False(Find<PauseMenu>().assist.activeSelf);

        PlayerPrefs.SetInt("Guide_Toggle", 1);
        // ApplyAndRestart reloads build index 7 with a new player that reads the saved 1 as guide
        // off, and time runs at 1 again.
        Find<PauseMenu>().ApplyAndRestart();
        Host.Frames(3);
        Assert.True(p == null);
        p = Find<PlayerController>();
        Assert.False(p.guideToggle);
        Assert.Equal(7, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1, Time.timeScale);

        // The guide switched on in the pause menu reaches the player in play.
        canvas.TogglePause();
        Host.Frames(2);
        Find<PauseMenu>().AssistScreenToggle();
        Host.Frames(1);
        Get<Toggle>(Find<AssistMode>(), "jumpGuide").isOn = true;
        // The first call closes the assist screen and the second closes the menu, which passes the
        // switched-on guide to the player.
        canvas.TogglePause();
        canvas.TogglePause();
        Assert.True(p.guideToggle);
    }

    [Fact]
    public void AssistPromptOpensByItselfOnce()
    {
        Level();
        // After 31 seconds of play the menu opens on the assist screen and assistAdvisement is
        // set.
        Host.Seconds(31);
        PauseMenu menu = Find<PauseMenu>();
        Assert.True(menu.assist.activeSelf);
        Assert.True(GameMaster.assistAdvisement);
        menu.AssistScreenToggle();
        Find<PersistantCanvas>().TogglePause();
        Find<LevelManager>().LoadLevel(8);
        Host.Seconds(31);
        Assert.Null(Find<PauseMenu>());
    }

    [Fact]
    public void AssistPromptOpensAtOnceOnTheLastLife()
    {
        PlayerController p = Level();
        Find<PersistantCanvas>().livesLeft = 1;
        // With one life left the prompt is open within 1.1 seconds and time is stopped.
        Host.Seconds(1.1f);
        Assert.True(Find<PauseMenu>().assist.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }
}
