/*
 * Runs a level as player 1, 2 or 3, picked through PlayerPrefsManager.SetPlayer before Level()
 * builds it, and checks that player's ability. Each test triggers the ability by a call or a tap
 * and advances time with Host. It then reads StateManager.playerState and fields on the player and
 * ability components.
 */
using UnityEngine;
using Xunit;

public class AbilityTests : Play
{
    [Fact]
    public void OakfangPlacesOnePlatformThatGoesAfterSixSeconds()
    {
        PlayerPrefsManager.SetPlayer(1);
        PlayerController p = Level();
        OakfangAbility ability = Find<OakfangAbility>();
        Assert.Equal("UIbar", ability.transform.parent.name);
        Assert.Null(Find<KatTailAnim>());

        // MakePlat waits in State.ability for a tap; the tap at x = -3 places the platform there,
        // checked to two decimals.
        ability.MakePlat();
        Assert.Equal(State.ability, StateManager.playerState);
        Tap(new Vector3(-3, 1, 0));
        SelfDestruct platform = Find<SelfDestruct>();
        Assert.Equal(-3, platform.transform.position.x, 2);
        Assert.True(ability.platUp);
        Host.Seconds(0.3f);
        Assert.Equal(State.standing, StateManager.playerState);
        // While platUp is still true, a second MakePlat leaves the state at standing rather than
        // starting another placement.
        ability.MakePlat();
        Assert.Equal(State.standing, StateManager.playerState);

        // A jump that lands on the placed platform ends standing on it.
        Tap(p.transform.position + new Vector3(3, 3, 0), 20);
        Assert.Equal(State.hangtime, StateManager.playerState);
        // The player is put above the platform and then just over it at y = 1.75. Two frames
        // follow each move so the landing is seen.
        Put(p, -3, 3, -2);
        Host.Frames(2);
        Put(p, -3, 1.75f);
        Host.Frames(2);
        Assert.Equal(State.standing, StateManager.playerState);

        Host.Seconds(6);
        Assert.True(platform == null);
        Assert.False(ability.platUp);
    }

    [Fact]
    public void PirateSwingsTheSwordAndKillsTheEnemyItTouches()
    {
        PlayerPrefsManager.SetPlayer(2);
        PlayerController p = Level();
        SwordController sword = Find<SwordController>();
        GameObject enemy = Scenes.Obj("Enemy", null, -5.76f, -0.28f, "MobileEnemy").Box(0.5f, 0.5f, false);
        enemy.AddComponent<Animator>();
        Scenes.Obj("Body", enemy);
        BasicEnemy basic = enemy.Set<BasicEnemy>(("speed", 0f));
        Host.Frames(1);

        Find<PirateAttack>().Attack();
        // The kill is read from the enemy's collider going off while the sword's collider is on.
        Assert.Equal(11, p.GetComponent<Animator>().GetInteger("AnimNum"));
        Host.Seconds(0.3f);
        Assert.Equal(0, p.GetComponent<Animator>().GetInteger("AnimNum"));
        Assert.True(sword.GetComponent<BoxCollider2D>().enabled);
        Assert.False(enemy.GetComponent<BoxCollider2D>().enabled);
        // At 0.3 + 0.8 = 1.1 s after the attack, the sword's collider is off again and AttackUp is
        // cleared.
        Host.Seconds(0.8f);
        Assert.False(sword.GetComponent<BoxCollider2D>().enabled);
        Assert.False(Find<PirateAttack>().AttackUp);
    }

    [Fact]
    public void TigerJumpsAgainInMidairOnce()
    {
        PlayerPrefsManager.SetPlayer(3);
        PlayerController p = Level();
        Assert.Equal(State.standing, StateManager.playerState);
        Assert.True(p.doubleJump);
        Tap(p.transform.position + new Vector3(5, 4, 0), 10);
        Host.Frames(1);
        Assert.True(p.jumpBtn);
        // Put in midair, the player jumps again on a second tap: the state turns to ability,
        // upward speed is 7.5, and doubleJump is spent.
        Put(p, -4, 1, 0.5f);
        Tap(p.transform.position + new Vector3(1, 1, 0));
        Host.Frames(2);
        Assert.Equal(State.ability, StateManager.playerState);
        Assert.Equal(7.5f, p.rb.velocity.y, 2);
        Assert.False(p.doubleJump);
        Host.Seconds(0.3f);
        Assert.Equal(State.hangtime, StateManager.playerState);
        Find<DumbTest>().DumbButton();
        Host.Seconds(0.1f);
        Assert.Equal(State.hangtime, StateManager.playerState);
    }
}
