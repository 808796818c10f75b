/*
 * Builds the character select scene in code and checks how the gem count saved under Gem_Collect_
 * unlocks heroes. It also checks what the labels, locks, portrait and roster then show, and that a
 * pick is saved before the next level loads. The constructor registers that scene builder with
 * Host by name, plus two empty levels to load into. Tests set any prefs before loading the scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class CharacterSelectTests : Play
{
    static void CharacterSelectScene()
    {
        Scenes.Obj("LevelManager").AddComponent<LevelManager>();
        Image[] locks = Images("Lock", 3);
        // Every lock starts black, so a white lock after loading is one the unlock manager
        // changed.
        foreach (Image image in locks) image.color = Color.black;
        Scenes.Obj("Unlocks").Set<CharacterUnlockManager>(("p2", Label("P2")), ("p3", Label("P3")), ("p4", Label("P4")), ("charPort", locks));
        Scenes.Obj("Select").Set<CharacterSelect>(("jumpPower", Images("Jump", 5)), ("charPortrait", Scenes.Obj("Portrait").AddComponent<Image>()),
            ("charName", Label("Name")), ("charStats", Label("Stats")), ("portraitSprite", Scenes.Sprites("portrait", 4)));
        Scenes.Obj("Pick Tiger").Set<CharSelect>(("character", 3));
        Scenes.Obj("Roster").Set<CharacterToShow>(("character", Images("Hero", 4)));
    }

    public CharacterSelectTests()
    {
        Host.Scene("01d Character-Select", CharacterSelectScene);
        Host.Scene("Level 7", () => { });
        Host.Scene("Level 9", () => { });
    }

    static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

    [Fact]
    public void GemsUnlockHeroesAndOnlyAnUnlockedPickIsShownAndSaved()
    {
        PlayerPrefs.SetInt("Gem_Collect_", 100);
        Load("01d Character-Select");
        // At 100 gems each label reads 100 against a cost of 45, 95 or 135, and only the lock for
        // 135 stays black.
        Assert.Equal(new[] { "100 of 45", "100 of 95", "100 of 135" }, new[] { Text("P2"), Text("P3"), Text("P4") });
        Assert.Equal(new[] { Color.white, Color.white, Color.black }, Images("Lock").Select(i => i.color));
        Assert.Equal("Katrina", Text("Name"));

        CharacterSelect select = Find<CharacterSelect>();
        // The test expects pick 3 to change nothing at 100 gems, and pick 2 to show Salazar.
        select.CharacterSelection(3);
        Host.Frames(1);
        Assert.Equal("Katrina", Text("Name"));
        select.CharacterSelection(2);
        Host.Frames(1);
        Assert.Equal("Salazar", Text("Name"));
        Assert.StartsWith("Jump: \nAbility: Attack", Text("Stats"));
        Assert.Equal("portrait 2", GameObject.Find("Portrait").GetComponent<Image>().sprite.name);
        // Salazar's jump shows as the first three of the five jump images in white and the other
        // two in grey.
        Assert.Equal(new[] { Color.white, Color.white, Color.white, Color.gray, Color.gray }, Images("Jump").Select(i => i.color));

        select.ExitAndSelectCharacter("Level 7");
        Host.Frames(1);
        Assert.Equal(2, PlayerPrefsManager.GetPlayer());
        Assert.Equal("Level 7", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Looks up name 0 to name 4 and skips names that find no object.
    /// </summary>
    static Image[] Images(string name) { return Enumerable.Range(0, 5).Select(i => GameObject.Find(name + " " + i)).Where(o => o).Select(o => o.GetComponent<Image>()).ToArray(); }

    [Fact]
    public void ContinueSavesThePickAndLoadsTheLatestLevel()
    {
        PlayerPrefs.SetInt("Gem_Collect_", 45);
        // The test expects Continue to load the level saved under level_unlocked_, here Level 9.
        PlayerPrefs.SetInt("level_unlocked_", 9);
        Load("01d Character-Select");
        Find<CharacterSelect>().CharacterSelection(1);
        Host.Frames(1);
        Find<CharacterSelect>().ContinueAndSelectCharacter();
        Host.Frames(1);
        Assert.Equal(1, PlayerPrefsManager.GetPlayer());
        Assert.Equal("Level 9", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void CharSelectButtonSavesItsHero()
    {
        Load("01d Character-Select");
        // No gems are saved here, yet the Pick Tiger button saves its 3 at once, without a frame
        // passing.
        Find<CharSelect>().CharacterSelection();
        Assert.Equal(3, PlayerPrefsManager.GetPlayer());
    }

    [Theory]
    [InlineData(44, "0000")]
    [InlineData(45, "1000")]
    [InlineData(95, "1101")]
    [InlineData(135, "1111")]
    public void LockedPortraitsAreBlackedOut(int gems, string shown)
    {
        PlayerPrefs.SetInt("Gem_Collect_", gems);
        Load("01d Character-Select");
        // A roster image reads 1 when it is not black. At 44 gems none is shown, 45 shows the
        // first, 95 the first, second and fourth, and 135 all four.
        Assert.Equal(shown, string.Concat(Images("Hero").Select(i => i.color == Color.black ? "0" : "1")));
    }
}
