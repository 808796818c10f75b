using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StartMenuTests : Play
{
    static void StartMenu()
    {
        Scenes.Obj("LevelManager").AddComponent<LevelManager>();
        Label("Version");
        GameObject message = Scenes.Obj("MessageToUsers");
        Label("Message", message);
        message.Set<MessageToUsers>(("messageToUsers", new[] { "Welcome", "New levels" }));
        Scenes.Obj("Menu").Set<MenuManager>(("messageNumber", 3));
        Scenes.Obj("Buttons").Set<ButtonHolder>(("newGame", MenuButton("New Game")), ("continueGame", MenuButton("Continue")));
        Scenes.Obj("Click").AddComponent<AudioSource>().gameObject.AddComponent<ClickSoundEffect>();
        Scenes.Obj("Splash").AddComponent<AudioSource>().gameObject.AddComponent<SplashVolume>();
        Scenes.Obj("Music").AddComponent<AudioSource>().gameObject.AddComponent<MusicManager>();
    }

    static GameObject MenuButton(string name)
    {
        GameObject button = Host.Prefab(name);
        button.AddComponent<Button>();
        button.AddComponent<ContinueBtnActions>();
        return button;
    }

    public StartMenuTests()
    {
        Host.Scene("01a Start", StartMenu);
        foreach (string scene in new[] { "01b Intro", "01c Level-Select", "01d Character-Select" }) Host.Scene(scene, () => { });
    }

    [Fact]
    public void MenuShowsVersionAndMessageOnceTakesVolumesAndNewGameStartsTheIntro()
    {
        PlayerPrefsManager.SetMasterVolume(0.6f);
        PlayerPrefsManager.SetSFXVolume(0.7f);
        PlayerPrefsManager.SetPlayer(2);
        Load("01a Start");
        Text version = GameObject.Find("Version").GetComponent<Text>();
        Assert.Equal("1.0", version.text);
        Assert.Equal(0, PlayerPrefsManager.GetPlayer());
        Assert.Equal(0.6f, Find<SplashVolume>().GetComponent<AudioSource>().volume);
        Assert.Equal(0.6f, Find<MusicManager>().GetComponent<AudioSource>().volume);
        Find<ClickSoundEffect>().PlayButtonClick();
        Assert.Equal(0.7f, Find<ClickSoundEffect>().GetComponent<AudioSource>().volume);

        Text message = GameObject.Find("Message").GetComponent<Text>();
        Assert.Equal("Welcome", message.text);
        MessageToUsers pages = Find<MessageToUsers>();
        pages.MessageBtn(2);
        Host.Frames(1);
        pages.MessageBtn(2);
        Host.Frames(1);
        Assert.Equal("New levels", message.text);
        pages.MessageBtn(1);
        Host.Frames(1);
        Assert.Equal("Welcome", message.text);
        pages.MessageBtn(3);
        Host.Frames(1);
        Assert.Null(GameObject.Find("MessageToUsers"));

        for (int i = 0; i < 5; i++) Find<MenuManager>().DebugModeToggle();
        Assert.Equal("1.0\ndev mode", version.text);
        Assert.True(GameMaster.devMode);

        Assert.Null(GameObject.Find("Continue(Clone)"));
        GameObject.Find("New Game(Clone)").GetComponent<ContinueBtnActions>().NewGameBtn();
        Host.Frames(1);
        Assert.Equal("01b Intro", SceneManager.GetActiveScene().name);

        Load("01a Start");
        Assert.Null(GameObject.Find("MessageToUsers"));
    }

    [Theory]
    [InlineData(10, "Level 10")]
    [InlineData(45, "01d Character-Select")]
    public void ContinueGoesToTheLatestLevelOrToHeroesWhenOneCanBeUnlocked(int gems, string scene)
    {
        Host.Scene("Level 10", () => { });
        PlayerPrefs.SetInt("level_unlocked_", 10);
        PlayerPrefs.SetInt("Gem_Collect_", gems);
        Load("01a Start");
        Assert.Null(GameObject.Find("New Game(Clone)"));
        GameObject.Find("Continue(Clone)").GetComponent<ContinueBtnActions>().ContinueBtn();
        Host.Frames(1);
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LevelAndHeroButtonsLoadTheirScenes()
    {
        Load("01a Start");
        GameObject.Find("New Game(Clone)").GetComponent<ContinueBtnActions>().LvlSelBtn();
        Host.Frames(1);
        Assert.Equal("01c Level-Select", SceneManager.GetActiveScene().name);
        Load("01a Start");
        GameObject.Find("New Game(Clone)").GetComponent<ContinueBtnActions>().CharSelBtn();
        Host.Frames(1);
        Assert.Equal("01d Character-Select", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void DemoMenuTogglesDevModeOnTheFifthTap()
    {
        Host.Scene("01a Start", () => { Label("Version"); Scenes.Obj("Demo").AddComponent<DemoMenuManager>(); });
        Load("01a Start");
        DemoMenuManager demo = Find<DemoMenuManager>();
        for (int i = 0; i < 4; i++) demo.DebugModeToggle();
        Assert.Equal("Demo", GameObject.Find("Version").GetComponent<Text>().text);
        demo.DebugModeToggle();
        Assert.Equal("Demo\ndev mode", GameObject.Find("Version").GetComponent<Text>().text);
    }
}
