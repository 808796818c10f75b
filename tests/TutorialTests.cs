using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests : Play
{
    static void Tutorial()
    {
        Scenes.Level();
        Scenes.Obj("Tracker").AddComponent<TutorialTracker>();
        Scenes.Obj("Tutorial Play").AddComponent<TutorialPlay>();
        GameObject canvas = Host.Prefab("Tutorial Canvas");
        canvas.Set<TutorialControls>(("title", Label("Title", canvas)), ("guideText", Label("Guide", canvas)),
            ("fadePanel", Scenes.Obj("Fade", canvas).AddComponent<Image>()), ("video", Scenes.Obj("Video", canvas).AddComponent<RawImage>()));
        Scenes.Obj("Goal", null, 3, -0.9f).Box(1, 0.2f, true).Set<TutorialWinControls>(("setStage", 1), ("tutorialCanvas", canvas));
        Scenes.Obj("Goal 2", null, 5, -0.9f).Box(1, 0.2f, true).Set<TutorialWinControls>(("setStage", 2), ("tutorialCanvas", canvas));
        Scenes.Obj("Reset", null, 0, 3).Box(1, 1, true).Set<TutorialReset>(("resetToStage", 0));
        Scenes.Obj("Sign", null, -4, 3).Box(1, 1, true).Set<TutorialSign>(("hintNum", 1));
        Scenes.Obj("SignHolder");
        GameObject display = Scenes.Obj("Sign Display");
        Label("Hint", display);
        display.Set<SignDisplay>(("hintText", new[] { "", "Hold longer to jump higher" }));
    }

    [Fact]
    public void StagesShowTheirTipsAndMoveThePlayerOn()
    {
        Host.Scene("02a Tutorial", Tutorial);
        TutorialControls.spawned = 4;
        Load("02a Tutorial", 3);
        PlayerController p = Find<PlayerController>();
        TutorialTracker tracker = Find<TutorialTracker>();

        Put(p, 3, Scenes.Floor);
        Host.Frames(3);
        TutorialControls controls = Find<TutorialControls>();
        Assert.Equal(1, tracker.tutorialStage);
        Assert.Equal("Walking Tips", controls.title.text);
        Assert.True(controls.video.gameObject.activeSelf);
        Assert.Equal(0, Time.timeScale);
        controls.EndAreaLoadNext();
        Host.Frames(1);
        Assert.Null(Find<TutorialControls>());
        Assert.Equal(1, Time.timeScale);

        Put(p, 5, Scenes.Floor);
        Host.Frames(3);
        controls = Find<TutorialControls>();
        Assert.Equal(2, tracker.tutorialStage);
        Host.Seconds(0.75f);
        Assert.InRange(controls.fadePanel.color.a, 0.4f, 0.6f);
        Host.Seconds(0.8f);
        Assert.Equal("Climbing Tips", controls.title.text);
        controls.EndAreaLoadNext();
        Host.Frames(2);
        Assert.Equal(new Vector3(1, 7.2f, 0), p.transform.position);
        Assert.Equal(new Vector3(0, 9.2f, -9), Camera.main.transform.position);

        Put(p, 0, 3, 1);
        Host.Frames(3);
        Assert.Equal(0, tracker.tutorialStage);
    }

    [Fact]
    public void SignPausesOnAHintAndResumesOnClose()
    {
        Host.Scene("02a Tutorial", Tutorial);
        Load("02a Tutorial", 3);
        Put(Find<PlayerController>(), -4, 3, 1);
        Host.Frames(3);
        Assert.Equal("Hold longer to jump higher", GameObject.Find("Hint").GetComponent<Text>().text);
        Assert.NotNull(GameObject.Find("SignHolder"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(GameMaster.gamePause);
        Find<SignDisplay>().SetSignInactive();
        Host.Frames(1);
        Assert.Null(GameObject.Find("SignHolder"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(GameMaster.gamePause);
    }
}
