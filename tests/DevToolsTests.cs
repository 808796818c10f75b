/*
 * Tests the developer shortcuts on the level's canvas and world: the state readout that DebugMode
 * shows only under dev mode after repeated calls, collecting every gem, winning outright, the
 * cheat tap count and restarting stopped time.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DevToolsTests : Play
{
    [Fact]
    public void DevModeShowsTheStateReadoutAndCollectsAllGemsAndWins()
    {
        PlayerController p = Level();
        PersistantCanvas canvas = Find<PersistantCanvas>();
        canvas.DebugMode();
        Assert.Null(GameObject.Find("State Tracker"));
        GameMaster.devMode = true;
        // After devMode is set, six calls still show no readout and the seventh brings it up two
        // frames later.
        for (int i = 0; i < 6; i++) canvas.DebugMode();
        Assert.Null(GameObject.Find("State Tracker"));
        canvas.DebugMode();
        Host.Frames(2);
        Assert.StartsWith("Player State: standing \nPlayer's Velocity: 0x 0y", GameObject.Find("State Tracker").GetComponent<Text>().text);

        WorldController world = Find<WorldController>();
        world.CollectAllGems();
        Host.Frames(1);
        // Three gems at 100 points each give 300, and after AutoWin those 3 gems are in the saved
        // gem total.
        Assert.Equal(300, GameMaster.score);
        Assert.Empty(Object.FindObjectsOfType<GemProperties>());
        world.AutoWin();
        Host.Frames(1);
        Assert.NotNull(Find<WinControls>());
        Assert.Equal(3, PlayerPrefsManager.GetGemTotal());
    }

    [Fact]
    public void TenTapsAreCheating()
    {
        Assert.False(CheatMode.AreYouCheating(9));
        Assert.True(CheatMode.AreYouCheating(10));
    }

    [Fact]
    public void ToggleTimeUndoesStopEverything()
    {
        Level();
        PersistantCanvas canvas = Find<PersistantCanvas>();
        Time.timeScale = 0;
        canvas.ToggleTime();
        Assert.Equal(0, Time.timeScale);
        Find<AnimationController>().StopEverything = true;
        // ToggleTime leaves a zero timeScale alone until StopEverything is set; then it restores 1
        // and clears the flag.
        canvas.ToggleTime();
        Assert.Equal(1, Time.timeScale);
        Assert.False(Find<AnimationController>().StopEverything);
    }
}
