using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SceneFlowTests : Play
{
    static LevelManager Manager() { return Find<LevelManager>(); }

    static string Scene()
    {
        Host.Frames(1);
        return SceneManager.GetActiveScene().buildIndex + " " + SceneManager.GetActiveScene().name;
    }

    [Fact]
    public void LevelManagerLoadsByNameIndexNextLatestAgainAndANewGame()
    {
        foreach (string name in System.IO.File.ReadAllLines(System.AppContext.BaseDirectory + "ProjectSettings/scenes.txt"))
            Host.Scene(name, () => Scenes.Obj("LevelManager").AddComponent<LevelManager>());
        Load("01a Start");
        Manager().LoadLevel(4);
        Assert.Equal("4 01d Character-Select", Scene());
        Manager().LoadNextLevel();
        Assert.Equal("5 02a Tutorial", Scene());
        Manager().LoadNewGame();
        Assert.Equal("2 01b Intro", Scene());
        PlayerPrefs.SetInt("level_unlocked_", 9);
        Manager().LoadLatestLevel();
        Assert.Equal("9 Level 9", Scene());
        LevelManager before = Manager();
        Manager().ReLoadLevel();
        Assert.Equal("9 Level 9", Scene());
        Assert.True(before == null);
        Manager().LoadLevel("03b Lose");
        Assert.Equal("24 03b Lose", Scene());
        Manager().LoadLevel("No Such Scene");
        Assert.Equal("24 03b Lose", Scene());
        Assert.Contains("Error", log.ToString());
    }
}
