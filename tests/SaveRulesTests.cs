using UnityEngine;
using Xunit;

public class SaveRulesTests : Play
{
    [Fact]
    public void VolumesOutOfRangeAreLoggedAndDropped()
    {
        PlayerPrefsManager.SetMasterVolume(0.5f);
        PlayerPrefsManager.SetMasterVolume(1.5f);
        PlayerPrefsManager.SetSFXVolume(0.4f);
        PlayerPrefsManager.SetSFXVolume(-0.1f);
        Assert.Equal(0.5f, PlayerPrefsManager.GetMasterVolume());
        Assert.Equal(0.4f, PlayerPrefsManager.GetSFXVolume());
        Assert.Contains("Master volume out of range", log.ToString());
        Assert.Contains("SFX volume out of range", log.ToString());
    }

    [Fact]
    public void OnlyReachedLevelsUnlockAndOnlyGameLevelsBecomeTheLatest()
    {
        Host.Scene("02a Tutorial", () => { });
        Load("02a Tutorial");
        PlayerPrefsManager.UnlockedLevel(5);
        PlayerPrefsManager.UnlockedLevel(9);
        Assert.True(PlayerPrefsManager.IsLevelUnlocked(5));
        Assert.False(PlayerPrefsManager.IsLevelUnlocked(9));
        Assert.Equal(0, PlayerPrefsManager.GetLatestLevel());
        Assert.Contains("trying to unlock level not in build order", log.ToString());

        Level(9);
        Assert.True(PlayerPrefsManager.IsLevelUnlocked(9));
        Assert.Equal(9, PlayerPrefsManager.GetLatestLevel());
        PlayerPrefs.SetInt("level_unlocked_25", 1);
        Assert.False(PlayerPrefsManager.IsLevelUnlocked(25));
        Assert.Contains("trying to query level not in build order", log.ToString());
    }

    [Fact]
    public void ResetsClearTheirKeysOnly()
    {
        PlayerPrefsManager.GemsCollected("_lvl7_num_3");
        PlayerPrefsManager.GemsCollected("_lvl22_num_0");
        PlayerPrefsManager.SetGemTotal();
        PlayerPrefsManager.SetGemTotal();
        Assert.Equal(2, PlayerPrefsManager.GetGemTotal());
        PlayerPrefsManager.ResetGemTotalAndCollected();
        Assert.Equal(0, PlayerPrefsManager.GetGemTotal());
        Assert.False(PlayerPrefsManager.GemsCollectedLoad("_lvl7_num_3"));
        Assert.True(PlayerPrefsManager.GemsCollectedLoad("_lvl22_num_0"));

        PlayerPrefs.SetInt("level_unlocked_7", 1);
        PlayerPrefs.SetInt("level_unlocked_20", 1);
        PlayerPrefs.SetInt("level_unlocked_", 20);
        PlayerPrefsManager.ResetLevelUnlock();
        Assert.Equal(0, PlayerPrefs.GetInt("level_unlocked_7"));
        Assert.Equal(1, PlayerPrefs.GetInt("level_unlocked_20"));
        Assert.Equal(0, PlayerPrefsManager.GetLatestLevel());
    }

    [Fact]
    public void TogglesFlipBetweenZeroAndOne()
    {
        PlayerPrefsManager.ToggleJumpGuide();
        PlayerPrefsManager.ToggleClouds();
        Assert.Equal(1, PlayerPrefsManager.GetToggleJumpGuide());
        Assert.Equal(1, PlayerPrefsManager.GetToggleClouds());
        PlayerPrefsManager.ToggleJumpGuide();
        PlayerPrefsManager.ToggleClouds();
        Assert.Equal(0, PlayerPrefsManager.GetToggleJumpGuide());
        Assert.Equal(0, PlayerPrefsManager.GetToggleClouds());
    }
}
