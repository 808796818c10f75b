/*
 * Covers losing lives. Falling below the level kills the player, and about three seconds later
 * build index 7 reloads with one heart greyed, the death counted and the saved current score
 * restored; on the last life the lose scene loads instead, the canvas is gone and the current
 * score is reset. Leaving for the start scene with no player saves the high score.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LivesTests : Play
{
    [Fact]
    public void FallingOutCostsALifeAndReloadsTheLatestLevelWithTheSavedScore()
    {
        PlayerController p = Level();
        PlayerPrefsManager.SetCurrentScore(300);
        // Dropping to y -7 marks the player dead, sets animation 10 and plays the death line.
        Put(p, 0, -7, -5);
        Host.Frames(2);
        Assert.Equal(State.dead, StateManager.playerState);
        Assert.Equal(10, p.GetComponent<Animator>().GetInteger("AnimNum"));
        Assert.Equal("katrina 6", Sound());

        Host.Seconds(3.1f);
        Assert.True(p == null);
        Assert.NotNull(Find<PlayerController>());
        Assert.Equal(7, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(2, Find<PersistantCanvas>().livesLeft);
        Assert.Equal(Color.grey, GameObject.Find("Heart (3)").GetComponent<Image>().color);
        Assert.Equal(Color.white, GameObject.Find("Heart (2)").GetComponent<Image>().color);
        Assert.Equal(1, GameMaster.deathsThisLevel);
        Assert.Equal(300, GameMaster.score);
    }

    [Fact]
    public void OnTheLastLifeTheLoseSceneLoadsAndTheHeroSpeaks()
    {
        Host.Scene("03b Lose", () =>
            Scenes.Obj("Game Over").AddComponent<AudioSource>().gameObject.Set<GameOverManager>(("voiceOvers", Scenes.Clips("over", 7))));
        // With player 2 chosen and assistAdvisement set, the game over voice that plays is clip 3
        // or clip 4 of the seven.
        PlayerPrefsManager.SetPlayer(2);
        GameMaster.assistAdvisement = true;
        PlayerController p = Level();
        Find<PersistantCanvas>().livesLeft = 1;
        Put(p, 0, -7, -5);
        Host.Seconds(3.2f);
        Assert.Equal("03b Lose", SceneManager.GetActiveScene().name);
        Assert.Null(Find<PersistantCanvas>());
        Assert.Equal(0, PlayerPrefsManager.GetCurrentScore());
        AudioSource voice = Find<GameOverManager>().GetComponent<AudioSource>();
        Assert.True(voice.isPlaying);
        Assert.Contains(voice.clip.name, new[] { "over 3", "over 4" });
    }

    [Fact]
    public void CanvasSavesTheHighScoreWhenNoPlayerIsLeft()
    {
        Host.Scene("01a Start", () => { });
        Level();
        PlayerPrefsManager.SetCurrentScore(900);
        Load("01a Start");
        Assert.Equal(900, PlayerPrefsManager.GetHighScore());
        Assert.Null(Find<PersistantCanvas>());
        PlayerPrefsManager.SetCurrentScore(100);
        // SetHighScore does not lower the stored 900 to a current score of 100.
        PlayerPrefsManager.SetHighScore();
        Assert.Equal(900, PlayerPrefsManager.GetHighScore());
    }
}
