/*
 * Checks the splash scene's save check. A save marked game_check 1 is wiped and defaults written
 * back with the check raised to 2, clearing the high score and unlocks shown; a save already at 2
 * keeps its gem total and derives unlocks shown from it.
 */
using UnityEngine;
using Xunit;

public class FirstStartTests : Play
{
    static void Splash()
    {
        Scenes.Obj("GameChecker").AddComponent<GameChecker>();
    }

    [Fact]
    public void OlderSaveIsWipedAndDefaultsWrittenBack()
    {
        Host.Scene("00 Splash", Splash);
        PlayerPrefs.SetInt("game_check", 1);
        PlayerPrefs.SetInt("high_score", 900);
        PlayerPrefs.SetInt("Gem_Collect_", 100);
        Load("00 Splash");

        Assert.Equal(0.65f, PlayerPrefsManager.GetMasterVolume());
        Assert.Equal(0.75f, PlayerPrefsManager.GetSFXVolume());
        Assert.Equal(1, PlayerPrefsManager.GetToggleJumpGuide());
        Assert.Equal(0, PlayerPrefsManager.GetToggleClouds());
        Assert.Equal(2, PlayerPrefsManager.GetGameCheck());
        Assert.Equal(0, PlayerPrefsManager.GetHighScore());
        Assert.Equal(0, GameMaster.unlocksShown);
    }

    /// <summary>
    /// Each pair of cases brackets a threshold: 44 gems count no unlock but 45 count one, and 95
    /// and 135 gems count two and three.
    /// </summary>
    [Theory]
    [InlineData(44, 0)]
    [InlineData(45, 1)]
    [InlineData(95, 2)]
    [InlineData(135, 3)]
    public void CurrentSaveKeepsGemsAndCountsUnlocksShown(int gems, int shown)
    {
        Host.Scene("00 Splash", Splash);
        PlayerPrefs.SetInt("game_check", 2);
        PlayerPrefs.SetInt("Gem_Collect_", gems);
        Load("00 Splash");

        Assert.Equal(gems, PlayerPrefsManager.GetGemTotal());
        Assert.Equal(shown, GameMaster.unlocksShown);
    }
}
