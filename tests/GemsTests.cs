/*
 * Covers gem pickup and the score keeper's texts: touching a gem scores 100, removes it and plays
 * the pickup sound, gems saved as collected load at half alpha, points are zero-padded to four
 * digits and the timer carries seconds into minutes.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GemsTests : Play
{
    [Fact]
    public void TouchedGemAddsItsValueAndGoesAndSavedGemsLoadGreyed()
    {
        PlayerController p = Level();
        GameObject gem = Find<WorldController>().gem[0];
        Put(p, -5, Scenes.Floor);
        Host.Frames(2);
        Assert.True(gem == null);
        Assert.Equal("Points: 0100", Find<ScoreKeeper>().GetComponent<Text>().text);
        Assert.Equal("sfx 0", Sound());

        // The key names gem 1 of level 8, so after loading level 8 only that gem is greyed to half
        // alpha while gem 0 stays white.
        PlayerPrefsManager.GemsCollected("_lvl8_num_1");
        Find<LevelManager>().LoadLevel(8);
        Host.Frames(3);
        GameObject[] gems = Find<WorldController>().gem;
        Assert.Equal(new Color(1, 1, 1, 0.5f), gems[1].GetComponent<SpriteRenderer>().color);
        Assert.Equal(Color.white, gems[0].GetComponent<SpriteRenderer>().color);
    }

    [Theory]
    [InlineData(7, "Points: 0007")]
    [InlineData(42, "Points: 0042")]
    [InlineData(420, "Points: 0420")]
    [InlineData(1234, "Points: 1234")]
    public void PointsArePaddedToFourDigits(int score, string shown)
    {
        Level();
        GameMaster.score = score;
        Host.Frames(1);
        Assert.Equal(shown, Find<ScoreKeeper>().GetComponent<Text>().text);
    }

    [Fact]
    public void TimerRollsSecondsIntoMinutes()
    {
        Level();
        ScoreKeeper keeper = Find<ScoreKeeper>();
        Host.Seconds(1);
        Assert.Equal("01", keeper.secondText.text);
        // 59.99 seconds plus two frames passes 60, so minutes read 1 and seconds start again at
        // 00.
        GameMaster.secondCount = 59.99f;
        Host.Frames(2);
        Assert.Equal("1", keeper.minuteText.text);
        Assert.Equal("00", keeper.secondText.text);
    }
}
