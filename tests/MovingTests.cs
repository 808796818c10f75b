/*
 * Drives the player's touch controls. A near tap walks, a farther tap or a held touch charges a
 * jump drawn by the guide line, and release launches it; the states then run through hangtime,
 * landing, ledge grabbing, climbing, dropping, bonking and falling. Taps and touches aim at world
 * points turned into screen points, and Put repositions the player to stage contacts. Velocity
 * checks compare against a force times 0.02.
 */
using UnityEngine;
using Xunit;

public class MovingTests : Play
{
    [Fact]
    public void TapWalksHoldChargesAlongTheGuideReleaseJumpsAndLandingStands()
    {
        PlayerController p = Level();
        Animator anim = p.GetComponent<Animator>();
        Assert.Equal(State.standing, StateManager.playerState);

        Tap(p.transform.position + new Vector3(1.5f, 0, 0));
        Assert.Equal(State.walking, StateManager.playerState);
        Assert.Equal(1, anim.GetInteger("AnimNum"));
        // 2.04 is a force of 102 times 0.02, and a tap to the right turns localScale.x negative.
        Assert.Equal(2.04f, p.rb.velocity.x, 3);
        Assert.True(p.transform.localScale.x < 0);
        Assert.StartsWith("step", Sound());
        Host.Seconds(0.6f);
        Assert.Equal(State.standing, StateManager.playerState);

        Vector3 aim = Host.ScreenPoint(p.transform.position + new Vector3(-3, 3, 0));
        Host.Touch(aim, true);
        Host.Seconds(0.5f);
        Assert.Equal(State.jumping, StateManager.playerState);
        Assert.Equal(5, anim.GetInteger("AnimNum"));
        Assert.True(Find<KatTailAnim>().GetComponent<Animator>().GetBool("jumping"));
        LineRenderer guide = p.GetComponent<LineRenderer>();
        // The guide starts 0.1 above the player, and its eleventh point lies up and to the left,
        // toward the aim.
        Assert.Equal(p.transform.position.y + 0.1f, guide.GetPosition(0).y, 3);
        Assert.True(guide.GetPosition(10).x < p.transform.position.x && guide.GetPosition(10).y > guide.GetPosition(0).y);

        Host.Touch(aim, false);
        Host.Frames(1);
        Assert.Equal(State.hangtime, StateManager.playerState);
        Assert.Equal(7, anim.GetInteger("AnimNum"));
        Assert.True(p.rb.velocity.x < 0 && p.rb.velocity.y > 5);
        Assert.StartsWith("katrina", Sound());

        Put(p, -7, 5, 2);
        Host.Frames(2);
        // At player height 5 the camera has followed to y 4.
        Assert.Equal(4, Camera.main.transform.position.y, 3);
        Put(p, -7, Scenes.Floor);
        Host.Frames(2);
        Assert.Equal(State.standing, StateManager.playerState);
        Assert.Equal(0, anim.GetInteger("AnimNum"));
    }

    [Theory]
    [InlineData(3f, 0f, State.walking, 154)]
    [InlineData(5f, 0f, State.hangtime, 175)]
    [InlineData(1f, -4.8f, State.standing, 0)]
    public void WalkBandsAndTheUIBar(float dx, float worldY, State state, float force)
    {
        PlayerController p = Level();
        Tap(new Vector3(p.transform.position.x + dx, worldY == 0 ? p.transform.position.y : worldY, 0));
        Assert.Equal(state, StateManager.playerState);
        Assert.Equal(force * 0.02f, p.rb.velocity.x, 3);
    }

    [Fact]
    public void NoTouchActsWhilePaused()
    {
        PlayerController p = Level();
        Find<PersistantCanvas>().TogglePause();
        Tap(p.transform.position + new Vector3(1.5f, 0, 0));
        Assert.Equal(State.standing, StateManager.playerState);
        Assert.Equal(0, p.rb.velocity.x);
    }

    [Fact]
    public void LongFarChargeIsClampedSideways()
    {
        PlayerController p = Level();
        Vector3 aim = Host.ScreenPoint(p.transform.position + new Vector3(8, 1, 0));
        Host.Touch(aim, true);
        Host.Seconds(2);
        Host.Touch(aim, false);
        Host.Frames(1);
        // Aiming 8 to the right after a two-second hold still gives the capped sideways force, 175
        // times 0.02 = 3.5, with upward speed near 6.1.
        Assert.Equal(175 * 0.02f, p.rb.velocity.x, 3);
        Assert.InRange(p.rb.velocity.y, 6f, 6.2f);
    }

    /// <summary>Jumps right and lets the body reach the wall's ledge in hangtime.</summary>
    static PlayerController Hang()
    {
        PlayerController p = Level();
        Tap(p.transform.position + new Vector3(3, 3, 0), 20);
        Put(p, 6.7f, 2.6f, -1);
        Host.Seconds(0.4f);
        return p;
    }

    [Fact]
    public void LedgeIsGrabbedInHangtimeThenClimbed()
    {
        PlayerController p = Hang();
        Assert.Equal(State.grabbing, StateManager.playerState);
        // Grabbing the ledge raises drag to 900 and shows the grip gauge.
        Assert.Equal(900, p.rb.drag);
        Assert.True(p.gripGuage.activeSelf);

        // A tap above the ledge climbs with animation 3, and 1.1 seconds later the player stands
        // on top at 7.287, 3.55.
        Tap(new Vector3(7.5f, 3.2f, 0));
        Assert.Equal(State.climbing, StateManager.playerState);
        Assert.Equal(3, p.GetComponent<Animator>().GetInteger("AnimNum"));
        Host.Seconds(1.1f);
        Assert.Equal(State.standing, StateManager.playerState);
        Assert.Equal(7.287f, p.transform.position.x, 3);
        Assert.Equal(3.55f, p.transform.position.y, 3);
    }

    [Fact]
    public void BlockedLedgeChargesAWallJumpInstead()
    {
        PlayerController p = Hang();
        // An overhang tagged canClimb just above the ledge leaves ClimbChecker reporting no room,
        // so pressing there charges a wall jump with animation 6 instead of a climb.
        Scenes.Obj("Overhang", null, 8, 3.5f, "canClimb").Box(2, 1, false);
        Host.Frames(3);
        Assert.False(Find<ClimbChecker>().climbLedge);
        Host.Touch(Host.ScreenPoint(new Vector3(7.5f, 3.2f, 0)), true);
        Host.Frames(1);
        Assert.Equal(State.jumping, StateManager.playerState);
        Assert.Equal(6, p.GetComponent<Animator>().GetInteger("AnimNum"));
    }

    [Fact]
    public void TapBelowDropsFromTheLedgeAndTheFallLands()
    {
        PlayerController p = Hang();
        // A tap below the ledge lets go, and the fall ends standing once the player reaches the
        // floor.
        Tap(new Vector3(6.7f, 1.5f, 0));
        Host.Seconds(0.3f);
        Assert.Equal(State.falling, StateManager.playerState);
        Put(p, 6, Scenes.Floor);
        Host.Frames(2);
        Assert.Equal(State.standing, StateManager.playerState);
    }

    [Fact]
    public void HoldBelowTheLedgeJumpsAndNoLateDropFollows()
    {
        Hang();
        // A longer press at the same point below turns into a jump, and 0.2 seconds later the
        // player is still in hangtime, not falling.
        Tap(new Vector3(6.7f, 1.5f, 0), 21);
        Host.Seconds(0.2f);
        Assert.Equal(State.hangtime, StateManager.playerState);
    }

    [Fact]
    public void CeilingBonksThenFalls()
    {
        PlayerController p = Level();
        Tap(p.transform.position + new Vector3(-3, 3, 0), 20);
        // The body rises until its head meets the roof's underside at y 2.
        Put(p, -8, 1.4f, 3);
        Host.Frames(2);
        Assert.Equal(State.bonk, StateManager.playerState);
        Assert.Equal(8, p.GetComponent<Animator>().GetInteger("AnimNum"));
        Assert.True(p.ceilingPresent);
        Host.Seconds(0.9f);
        Assert.Equal(State.falling, StateManager.playerState);
    }

    [Fact]
    public void WoodBlockChangesTheFootsteps()
    {
        PlayerController p = Level();
        // Landing again on ground marked as wood sets matWalk to 1, and steps then play wood sound
        // 4 or 5.
        GameObject.Find("Ground").GetComponent<BlockMaterial>().checkIfWood = true;
        Put(p, -6, 1);
        Host.Frames(2);
        Put(p, -6, Scenes.Floor);
        Host.Frames(2);
        Assert.Equal(1, p.matWalk);
        Tap(p.transform.position + new Vector3(1.5f, 0, 0));
        Assert.True(Sound() == "step 4" || Sound() == "step 5");
    }
}
