/*
 * Sets the player's Animator parameters. Each animation method writes one value to the integer
 * "AnimNum", and ClimbComplete fires a trigger. PlayerSelectAnim stores the chosen character and
 * adjusts scene sprites to suit it.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour
{
    private Animator anim;
    [SerializeField]
    private Sprite armor;

    public bool StopEverything;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    //Control Functions for Animator

    public void IdleAnim()
    {
        anim.SetInteger("AnimNum", 0);
    }

    public void ShortWalkAnim()
    {
        anim.SetInteger("AnimNum", 1);
    }

    public void FarWalkAnim()
    {
        anim.SetInteger("AnimNum", 2);
    }

    public void ClimbAnim()
    {
        anim.SetInteger("AnimNum", 3);
    }

    public void IdleWallAnim()
    {
        anim.SetInteger("AnimNum", 4);
    }

    public void JumpChargeAnim()
    {
        anim.SetInteger("AnimNum", 5);
    }

    public void WallJumpChargeAnim()
    {
        anim.SetInteger("AnimNum", 6);
    }

    public void JumpAnim()
    {
        anim.SetInteger("AnimNum", 7);
    }

    public void HeadBonkAnim()
    {
        anim.SetInteger("AnimNum", 8);
    }

    /// <summary>
    /// Uses 10; no method here sets 9.
    /// </summary>
    public void deathAnim()
    {
        anim.SetInteger("AnimNum", 10);
    }

    public void ClimbComplete()
    {
        anim.SetTrigger("ClimbComplete");
    }

    public void AttackAnim()
    {
        anim.SetInteger("AnimNum", 11);
    }

    /// <summary>
    /// A value of 1 lowers the "head" sprite to sorting order 0, and 3 swaps in the serialized
    /// armor sprite without touching the head. Any other value raises the head to order 4. Both
    /// objects are looked up by name in the scene on each call.
    /// </summary>
    public void PlayerSelectAnim(int playerVar)
    {
        anim.SetInteger("playerSelect", playerVar);
        print(playerVar);

        if(playerVar == 1)
        {
            SpriteRenderer rend = GameObject.Find("head").GetComponent<SpriteRenderer>();
            rend.sortingOrder = 0;
        }
        else if (playerVar == 3)
        {
            SpriteRenderer armorRend = GameObject.Find("Armor").GetComponent<SpriteRenderer>();
            armorRend.sprite = armor;
        }
        else
        {
            SpriteRenderer rend = GameObject.Find("head").GetComponent<SpriteRenderer>();
            rend.sortingOrder = 4;
        }


    }
}
