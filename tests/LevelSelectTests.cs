/*
 * Builds a level select scene by hand: three areas, each an AreaButton listing its levels, a level
 * display that makes buttons from a prefab, and an animator that slides the area and level panels,
 * which start 2000 apart. The constructor unlocks level 7, saves gem 0 of level 7, gem 3 of level
 * 8 and a score of 650 on level 7, and the expected texts and colours follow from that save. Tests
 * select areas, read back the generated buttons and load levels, checking which scene becomes
 * active.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelSelectTests : Play
{
    static void LevelSelectScene()
    {
        Scenes.Obj("LevelManager").AddComponent<LevelManager>();
        GameObject canvas = Scenes.Obj("Canvas");
        // The levels panel starts at x 2000, the distance each slide covers in either direction.
        GameObject areas = Scenes.Obj("Areas", canvas), levels = Scenes.Obj("Levels", canvas, 2000);
        canvas.Set<LevelSelectAnimator>(("areas", areas.transform), ("levels", levels.transform));
        GameObject button = Host.Prefab("Level Button");
        button.Set<LevelButton>(("lvlName", Label("Number", button)), ("lvlText", Label("Text", button)),
            ("lvlImage", Scenes.Obj("Picture", button).AddComponent<Image>()), ("lvlCapsuleImage", button.AddComponent<Image>()));
        levels.Set<LevelDisplay>(("areaNameText", Label("Area Name", levels)), ("lvlButton", button));
        Area(areas, "Tutorial", 5, new[] { 5, 6 }, true);
        Area(areas, "Underground", 1, new[] { 7, 8, 9, 10 }, false);
        Area(areas, "Forest", 2, new[] { 11, 12, 13, 14 }, false);
    }

    /// <summary>
    /// Fields are set by name; each area's sprite carries the area's name, which the generated
    /// level buttons show as their picture, and tutorial marks the area whose buttons get captions.
    /// </summary>
    static void Area(GameObject areas, string name, int number, int[] levels, bool tutorial)
    {
        GameObject area = Scenes.Obj(name, areas);
        area.Set<AreaButton>(("gemsCollectedText", Label("Gems", area)), ("areaNameText", Label("Name", area)), ("areaName", name),
            ("areaNumber", number), ("levelNumbers", levels), ("comp", Scenes.Obj("Open", area)), ("capsuleImage", area.AddComponent<Image>()),
            ("levelImages", new Sprite { name = name }), ("tutorial", tutorial));
    }

    public LevelSelectTests()
    {
        Host.Scene("01c Level-Select", LevelSelectScene);
        Host.Scene("01a Start", () => { });
        PlayerPrefs.SetInt("level_unlocked_7", 1);
        // The key format names the level and then the gem index, as in gem 1 of level 8 in the gem
        // tests.
        PlayerPrefsManager.GemsCollected("_lvl7_num_0");
        PlayerPrefsManager.GemsCollected("_lvl8_num_3");
        PlayerPrefsManager.SetLevelScore(7, 650);
    }

    static LevelButton[] Buttons() { return Find<LevelDisplay>().GetComponentsInChildren<LevelButton>(); }

    [Fact]
    public void AnAreaListsItsLevelsThePanelsSlideAndBackReturns()
    {
        Load("01c Level-Select");
        AreaButton underground = GameObject.Find("Underground").GetComponent<AreaButton>();
        // Two saved gems over four levels of ten gems each give "2 of 40"; the locked forest area
        // is red and its open marker hidden.
        Assert.Equal("2 of 40", Get<Text>(underground, "gemsCollectedText").text);
        Assert.Equal("Underground", Get<Text>(underground, "areaNameText").text);
        GameObject forest = GameObject.Find("Forest");
        Assert.Equal(Color.red, forest.GetComponent<Image>().color);
        Assert.False(Get<GameObject>(forest.GetComponent<AreaButton>(), "comp").activeSelf);

        underground.AreaSelected(1);
        Host.Frames(1);
        LevelButton[] buttons = Buttons();
        Assert.Equal(new[] { "1", "2", "3", "4" }, buttons.Select(b => b.lvlName.text));
        // Level 7 has one gem and 650 points, level 8 one gem and no score, and levels 9 and 10
        // nothing, with two spaces before the score; only level 7 is unlocked, so its capsule is
        // white and level 8's red.
        Assert.Equal(new[] { "1 of 10  650", "1 of 10  0", "0 of 10  0", "0 of 10  0" }, buttons.Select(b => b.lvlText.text));
        Assert.Equal(Color.white, buttons[0].lvlCapsuleImage.color);
        Assert.Equal(Color.red, buttons[1].lvlCapsuleImage.color);
        Assert.Equal("Underground", buttons[0].lvlImage.sprite.name);
        LevelSelectAnimator slide = Find<LevelSelectAnimator>();
        // After 70 frames the slide is done, with the levels panel at 0 and the areas panel moved
        // the full 2000 to the left.
        Host.Frames(70);
        Assert.Equal(0, slide.levels.localPosition.x);
        Assert.Equal(-2000, slide.areas.localPosition.x, 0);

        // The first BackButton slides back and clears coroutineRunning; a second, with the areas
        // already showing, loads the start scene.
        slide.BackButton();
        Host.Frames(70);
        Assert.Equal(0, slide.areas.localPosition.x);
        Assert.False(slide.coroutineRunning);
        slide.BackButton();
        Host.Frames(1);
        Assert.Equal("01a Start", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LockedAreaDoesNotOpenAndTutorialLevelsGetCaptions()
    {
        Load("01c Level-Select");
        // Selecting the locked forest area makes no buttons, while the tutorial area makes
        // captioned buttons for levels 5 and 6.
        GameObject.Find("Forest").GetComponent<AreaButton>().AreaSelected(2);
        Host.Frames(1);
        Assert.Empty(Buttons());
        GameObject.Find("Tutorial").GetComponent<AreaButton>().AreaSelected(5);
        Host.Frames(2);
        Assert.Equal(new[] { "The Basics", "Follow the Gems" }, Buttons().Select(b => b.lvlText.text));
    }

    [Theory]
    [InlineData(7, "Level 7")]
    [InlineData(8, "01c Level-Select")]
    [InlineData(5, "02a Tutorial")]
    public void ALevelLoadsOnlyWhenItMayBePlayed(int level, string scene)
    {
        Host.Scene("02a Tutorial", () => { });
        Host.Scene("Level 7", () => { });
        Load("01c Level-Select");
        // Level 7 is unlocked and loads, locked level 8 leaves the select scene active, and
        // tutorial level 5 loads the tutorial scene though only level 7 was marked unlocked.
        GameObject.Find(level == 5 ? "Tutorial" : "Underground").GetComponent<AreaButton>().Triggered();
        Host.Frames(1);
        Buttons().First(b => b.lvlNumber == level).LoadSelectedLevel();
        Host.Frames(1);
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LevelSelectButtonShowsAndLoadsOnlyUnlockedLevels()
    {
        Host.Scene("01c Level-Select", () =>
        {
            // LevelSelect colours the unlocked level green and the locked one red; loading both
            // leaves level 7 active, since the locked one loads nothing.
            Scenes.Obj("Seven").AddComponent<Image>().gameObject.Set<LevelSelect>(("level", 7));
            Scenes.Obj("Eight").AddComponent<Image>().gameObject.Set<LevelSelect>(("level", 8));
        });
        Host.Scene("Level 7", () => { });
        Load("01c Level-Select");
        Assert.Equal(new Color(0, 1, 0, 1), GameObject.Find("Seven").GetComponent<Image>().color);
        Assert.Equal(Color.red, GameObject.Find("Eight").GetComponent<Image>().color);
        Find<LevelSelect>().LoadSelectedLevel();
        GameObject.Find("Eight").GetComponent<LevelSelect>().LoadSelectedLevel();
        Host.Frames(1);
        Assert.Equal("Level 7", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AreaPanelsShowOneAreaWithItsLevelTexts()
    {
        Host.Scene("01c Level-Select", () =>
        {
            // Of five area panels only panel 0 shows at load; an area press swaps the shown panel
            // and fills the level texts from the saved gems and score, the demo writing into its
            // single text.
            GameObject[] panels = Enumerable.Range(0, 5).Select(i => Scenes.Obj("Panel " + i)).ToArray();
            Scenes.Obj("Display").Set<LevelDisplayController>(("AreaArray", panels), ("lvlText", Enumerable.Range(0, 4).Select(i => Label("Text " + i)).ToArray()));
            Scenes.Obj("Demo").Set<LevelDisplayDemo>(("AreaArray", panels), ("lvlText", new[] { Label("Demo Text") }));
        });
        Load("01c Level-Select");
        Assert.NotNull(GameObject.Find("Panel 0"));
        Assert.Null(GameObject.Find("Panel 1"));
        Find<LevelDisplayController>().AreaButtonPress(MenuState.Underground);
        Host.Frames(1);
        Assert.NotNull(GameObject.Find("Panel 1"));
        Assert.Null(GameObject.Find("Panel 0"));
        Assert.Equal("1 of 10  650", GameObject.Find("Text 0").GetComponent<Text>().text);
        Assert.Equal("1 of 10  0", GameObject.Find("Text 1").GetComponent<Text>().text);
        Find<LevelDisplayDemo>().AreaButtonPress(MenuState.Forest);
        Host.Frames(1);
        Assert.NotNull(GameObject.Find("Panel 2"));
        Assert.Equal("1 of 10  0", GameObject.Find("Demo Text").GetComponent<Text>().text);
    }
}
