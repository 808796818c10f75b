/*
 * Moves this trigger to an offset beside the player every frame, chosen by facing, and sets
 * climbLedge false while it overlaps a canClimb or endBlocks collider; PlayerController only
 * starts a ledge climb while climbLedge is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClimbChecker : MonoBehaviour
{

    PlayerController player;
    public bool climbLedge;

	void Start ()
    {
        player = FindObjectOfType<PlayerController>();
        climbLedge = true;
	}
	
	void Update ()
    {
        CheckerLocation();
	}

    void CheckerLocation()
    {
        //if you are hanging on the rightside
        if (player.transform.localScale.x > 0)
        {
            Vector3 offSet = new Vector3(-.5f, .65f, 0);
            transform.position = player.transform.position + offSet;
        }

        //if you are hanging on the leftside
        else
        {
            Vector3 offSet = new Vector3(.5f, .75f, 0);
            transform.position = player.transform.position + offSet;
        }
    }

    public void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "canClimb" || collision.gameObject.tag == "endBlocks")
        {
            climbLedge = false;
        }
    }

    public void OnTriggerExit2D(Collider2D collision)
    {
        // Any trigger leaving resets this, even one whose tag never cleared it; a blocker still
        // overlapping sets it false again on its next stay callback.
        climbLedge = true;
    }
}
