using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class WinTests : Play
{
    static WinControls Win(PlayerController p)
    {
        Put(p, -5, Scenes.Floor);
        Host.Frames(2);
        Put(p, -2.5f, Scenes.Floor);
        Host.Frames(2);
        return Find<WinControls>();
    }

    [Fact]
    public void StandingOnThePadWinsAndContinueSavesAndLoadsTheNextLevel()
    {
        WinControls win = Win(Level());
        Assert.True(GameMaster.gamePause);
        Assert.Equal(650, PlayerPrefsManager.GetLevelScore(7));
        Assert.Equal(1, PlayerPrefsManager.GetGemTotal());
        Assert.True(PlayerPrefsManager.IsLevelUnlocked(7));
        Button next = Get<Button>(win, "continueBtn");
        Host.Seconds(1.1f);
        Assert.Equal("0\nx1   100\n550\nx0   0\n650", win.stats.text);
        Assert.True(win.statsBox.gameObject.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.False(next.interactable);
        Host.Frames(100);
        Assert.True(next.interactable);
        Assert.True(win.fadePanel.color.a >= 0.5f);

        win.EndLevelLoadNext();
        Host.Frames(3);
        Assert.Equal(8, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(650, PlayerPrefsManager.GetCurrentScore());
        Assert.Equal(650, PlayerPrefsManager.GetHighScore());
        Assert.Equal(8, PlayerPrefsManager.GetLatestLevel());
        Assert.Equal(650, GameMaster.previousLevelPoints);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void BetterStoredScoreStaysAndDeathsCostPoints()
    {
        PlayerPrefsManager.SetLevelScore(7, 5000);
        PlayerController p = Level();
        GameMaster.deathsThisLevel = 1;
        WinControls win = Win(p);
        Assert.Equal(5000, PlayerPrefsManager.GetLevelScore(7));
        Assert.Equal(150, GameMaster.levelScore);
        Host.Seconds(1.1f);
        Assert.Equal("0\nx1   100\n550\nx1   -500\n150", win.stats.text);
    }

    [Fact]
    public void ReachingFortyFiveGemsAnnouncesTheNewHero()
    {
        PlayerPrefs.SetInt("Gem_Collect_", 44);
        WinControls win = Win(Level());
        Host.Seconds(1.1f);
        Host.Frames(60);
        Assert.True(Get<GameObject>(win, "newCharacter").activeSelf);
        Assert.StartsWith("45 Gems Collected! \nOakfang", Get<Text>(win, "newCharText").text);
        Assert.Equal(1, GameMaster.unlocksShown);
    }

    [Theory]
    [InlineData(10, 3, 650)]
    [InlineData(45, 3, 325)]
    [InlineData(100, 0, 100)]
    [InlineData(200, 3, 0)]
    public void TimeBonusTiers(float seconds, int collected, int bonus)
    {
        GameMaster.secondCount = seconds;
        var gems = new GameObject[3];
        for (int i = collected; i < 3; i++) gems[i] = new GameObject("Gem");
        Assert.Equal(bonus, GameMaster.TimeBonusCalculation(gems, new[] { 30, 60, 120 }));
    }

    [Fact]
    public void AWinAfterAMinuteGetsTheTierOfItsWholeTime()
    {
        // The assist prompt was shown earlier in the run, so it does not stop the clock.
        GameMaster.assistAdvisement = true;
        PlayerController p = Level();
        Host.Seconds(75);
        Win(p);
        Assert.Equal(210, PlayerPrefsManager.GetLevelScore(7));
    }

    [Fact]
    public void OnlyGameLevelsAreScored()
    {
        Host.Scene("02a Tutorial", () => { });
        Load("02a Tutorial");
        GameMaster.ScoreFormula(new GameObject[1], new[] { 30, 60, 120 });
        Assert.Equal(0, GameMaster.score);
        Assert.Equal(0, GameMaster.levelScore);
    }

    [Fact]
    public void AfterTheLastLevelTheFinalScreenShowsScoresAndRollsCredits()
    {
        Host.Scene("03a Win", () =>
        {
            Scenes.Obj("Score").AddComponent<Text>().gameObject.AddComponent<WinScreenScore>();
            Scenes.Obj("High Score").AddComponent<Text>().gameObject.AddComponent<HighScoreDisplay>();
            Scenes.Obj("Credits").AddComponent<CreditsScroll>();
        });
        PlayerPrefs.SetInt("Gem_Collect_", 60);
        WinControls win = Win(Level(22));
        Host.Seconds(1.1f);
        Host.Frames(100);
        win.EndLevelLoadNext();
        Host.Frames(3);
        Assert.Equal("03a Win", SceneManager.GetActiveScene().name);
        Assert.Equal("Your Score: 650\nHigh Score: 650\nTotal Gems Collected: 61 of 160\nCharacters Unlocked: Oakfang",
            GameObject.Find("Score").GetComponent<Text>().text);
        Assert.Equal("650", GameObject.Find("High Score").GetComponent<Text>().text);
        Assert.True(GameObject.Find("Credits").transform.localPosition.y > 0);
    }
}
