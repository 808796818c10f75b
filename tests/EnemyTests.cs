/*
 * Drives enemies and hazards inside a running level: a pirate assembled with body, legs and feet,
 * a patrolling crawler, a moving platform, a warning banner, clouds and spikes. Each test places
 * the player with Put, advances the host by frames or seconds and checks positions, animator flags
 * and game state. The pirate builder sets AdvancedEnemy's fields by name, so its line of sight of
 * 4 and speed of 2 decide the distances the assertions expect.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class EnemyTests : Play
{
    /// <summary>
    /// The body must be the enemy's first child, because the tests read it with GetChild(0) and
    /// judge facing by the sign of its localScale.x.
    /// </summary>
    static AdvancedEnemy Pirate(float x)
    {
        GameObject enemy = Scenes.Obj("Pirate", null, x, Scenes.Floor, "MobileEnemy");
        enemy.AddComponent<Animator>();
        enemy.AddComponent<Rigidbody2D>();
        enemy.AddComponent<CapsuleCollider2D>().size = new Vector2(0.5f, 1);
        GameObject body = Scenes.Obj("Body", enemy);
        SpriteRenderer[] legs = { Scenes.Obj("Leg", body).AddComponent<SpriteRenderer>(), Scenes.Obj("Leg", body).AddComponent<SpriteRenderer>() };
        SpriteRenderer[] feet = { Scenes.Obj("Foot", body).AddComponent<SpriteRenderer>(), Scenes.Obj("Foot", body).AddComponent<SpriteRenderer>() };
        return enemy.Set<AdvancedEnemy>(("lineOfSight", 4f), ("speed", 2f), ("legs", Scenes.Sprites("leg", 4)), ("feet", Scenes.Sprites("foot", 3)),
            ("legsObj", legs), ("feetObj", feet), ("body", body));
    }

    [Fact]
    public void PirateChasesASeenPlayerWalksHomeAndDiesStompedThenFlees()
    {
        PlayerController p = Level();
        AdvancedEnemy pirate = Pirate(1);
        Transform body = pirate.transform.GetChild(0);
        // The player stands 2 units left of the pirate at x 1, inside its sight of 4, so half a
        // second at speed 2 brings it about 1 unit to x 0, running and facing left.
        Put(p, -1, Scenes.Floor);
        Host.Seconds(0.5f);
        Assert.Equal(0, pirate.transform.position.x, 1);
        Assert.True(pirate.GetComponent<Animator>().GetBool("running"));
        Assert.True(body.localScale.x < 0);

        // At x -6 the player is 6 units away, beyond sight, so within a second the pirate is back
        // near its start at 1 and no longer running.
        Put(p, -6, Scenes.Floor);
        Host.Seconds(1);
        Assert.InRange(pirate.transform.position.x, 0.9f, 1.1f);
        Assert.False(pirate.GetComponent<Animator>().GetBool("running"));
        Assert.True(body.localScale.x < 0);

        // Landing on the pirate from above stomps it: two frames later its rigidbody is gone and
        // its collider off, and over the next half second it faces right and moves about 1 right
        // and 0.25 up.
        Put(p, 1, Scenes.Floor + 0.7f, -1);
        Host.Frames(2);
        Assert.Null(pirate.GetComponent<Rigidbody2D>());
        Assert.False(pirate.GetComponent<CapsuleCollider2D>().enabled);
        float x = pirate.transform.position.x, y = pirate.transform.position.y;
        Host.Seconds(0.5f);
        Assert.True(body.localScale.x > 0);
        Assert.Equal(x + 1, pirate.transform.position.x, 1);
        Assert.Equal(y + 0.25f, pirate.transform.position.y, 1);
    }

    [Fact]
    public void TouchedPirateWaitsFourSecondsThenWalksHome()
    {
        PlayerController p = Level();
        AdvancedEnemy pirate = Pirate(1);
        // Touching the pirate at 0.6 makes it hold still: after chasing to the player at -1 it
        // stays put for a second once the player leaves its sight, and only within four more
        // seconds is it back near x 1.
        Put(p, 0.6f, Scenes.Floor);
        Host.Frames(2);
        Put(p, -1, Scenes.Floor);
        Host.Seconds(0.5f);
        float x = pirate.transform.position.x;
        Put(p, -6, Scenes.Floor);
        Host.Seconds(1);
        Assert.Equal(x, pirate.transform.position.x);
        Assert.False(pirate.GetComponent<Animator>().GetBool("running"));
        Host.Seconds(4);
        Assert.InRange(pirate.transform.position.x, 0.9f, 1.1f);
    }

    [Fact]
    public void PatrolTurnsAtReversal()
    {
        Level();
        // The crawler starts at x 2 moving right at speed 2, so within half a second it meets the
        // reversal trigger at x 3, turns, faces left with scale -1 and ends left of 2.8.
        GameObject enemy = Scenes.Obj("Crawler", null, 2, 3, "MobileEnemy").Box(0.5f, 0.5f, false);
        enemy.AddComponent<Animator>();
        Transform body = Scenes.Obj("Body", enemy).transform;
        BasicEnemy basic = enemy.Set<BasicEnemy>(("speed", 2f), ("movingRight", true));
        Scenes.Obj("Reversal", null, 3, 3, "Reversal").Box(0.2f, 2, true);
        Host.Seconds(0.5f);
        Assert.False(basic.movingRight);
        Assert.Equal(-1, body.localScale.x);
        Assert.True(enemy.transform.position.x < 2.8f);
    }

    [Fact]
    public void MovingPlatformCarriesAStandingPlayerAndTurnsAtWalls()
    {
        PlayerController p = Level();
        // Half the 2-wide platform lies under the player; 0.4 seconds at speed 1 carries both 0.4
        // to the right, so the player is near -5.6.
        GameObject platform = Scenes.Obj("Platform", null, -6, -1.05f).Box(2, 0.2f, true);
        platform.AddComponent<Animator>();
        MovingPlatform moving = platform.Set<MovingPlatform>(("speed", 1f), ("movingRight", true));
        // The platform's right edge starts at -5 and the wall's left face is at -4.6, so the 0.4
        // gap closes in about 0.4 seconds and by 0.8 the platform has turned.
        Scenes.Obj("Platform Wall", null, -4.5f, -1, "PlatformWall").Box(0.2f, 1, true);
        Host.Seconds(0.4f);
        Assert.Equal(-5.6f, p.transform.position.x, 1);
        Host.Seconds(0.4f);
        Assert.False(moving.movingRight);
    }

    [Fact]
    public void WarningFlashesWhileThePlayerIsInside()
    {
        PlayerController p = Level();
        // The banner's sprite stays hidden until the player is inside; a quarter second in it
        // shows at about half alpha, and it hides again two frames after the player leaves.
        GameObject banner = Scenes.Obj("Warning", null, 0, 3).Box(2, 2, true);
        SpriteRenderer sprite = banner.AddComponent<SpriteRenderer>();
        banner.AddComponent<WarningTrigger>();
        Host.Frames(2);
        Assert.False(sprite.enabled);
        Put(p, 0, 3, 1);
        Host.Seconds(0.25f);
        Assert.True(sprite.enabled);
        Assert.InRange(sprite.color.a, 0.4f, 0.6f);
        Put(p, -6, Scenes.Floor);
        Host.Frames(2);
        Assert.False(sprite.enabled);
    }

    [Fact]
    public void CloudsRiseWhenTheyAreOn()
    {
        Level();
        cloudMove cloud = Find<cloudMove>();
        Assert.Equal(Scenes.Floor - 1.5f, cloud.transform.position.y, 2);
        Host.Seconds(4);
        Assert.True(cloud.transform.position.y > Scenes.Floor - 1.4f);
        // ToggleClouds flips the saved cloud setting from its default, and after the reload no
        // cloud is left in the level.
        PlayerPrefsManager.ToggleClouds();
        Find<LevelManager>().ReLoadLevel();
        Host.Frames(3);
        Assert.Null(Find<cloudMove>());
    }

    [Fact]
    public void DeathBringerKillsAndTheLevelReloads()
    {
        PlayerController p = Level();
        // Spikes where the player is dropped kill on contact and play the death line; about three
        // seconds later the player is destroyed, 2 lives remain and build index 7 is active again.
        Scenes.Obj("Spikes", null, 0, 3).Box(1, 1, true).AddComponent<DeathBringer>();
        Host.Frames(1);
        Put(p, 0, 3, 1);
        Host.Frames(2);
        Assert.Equal(State.dead, StateManager.playerState);
        Assert.Equal("katrina 6", Sound());
        Host.Seconds(3.1f);
        Assert.True(p == null);
        Assert.Equal(2, Find<PersistantCanvas>().livesLeft);
        Assert.Equal(7, SceneManager.GetActiveScene().buildIndex);
    }
}
