using UnityEngine;
using UnityEngine.UI;

public class Grab : MonoBehaviour
{
    PlayerController player;

    float grabS;
    float grabF;

    LeftHand lefthand;
    BoxCollider2D box;

    Vector3 leftOffset;
    Vector3 rightOffset;

    // Use this for initialization
    void Start ()
    {
        // Grab offsets are mirror images, so the grab box sits 0.225 ahead and 0.3 above the
        // player on either side.
        rightOffset = new Vector3(.225f, .3f, 0);
        leftOffset = new Vector3(-.225f, .3f, 0);


        player = FindObjectOfType<PlayerController>();
        lefthand = FindObjectOfType<LeftHand>();
        box = GetComponent<BoxCollider2D>();
        // Starts off; PlayerController enables it only after hangtime has lasted 0.3 seconds.
        box.enabled = false;
    }
	
	// Update is called once per frame
	void Update ()
    {
        CheckGrabPos();
    }

    void OnTriggerStay2D (Collider2D collision)
    {
        // Grabbing needs all three: a climbable tag, hangtime state, and no ceiling overhead.
        if (collision.gameObject.tag == "canClimb" && StateManager.playerState == State.hangtime && player.ceilingPresent == false)
        {
            player.StateToGrabbing();
        }
    }

    public void EnableCollision()
    {
        box.enabled = true;
    }

    public void DisableCollision()
    {
        box.enabled = false;
    }


    //this makes the collider switch sides according to where the player is facing
    public void CheckGrabPos()
    {
        //if the player is facing right
        if (player.transform.localScale.x < 0)
        {
            transform.position = player.transform.position + rightOffset;
        }

        //if the player is facing left
        else
        {
            transform.position = player.transform.position + leftOffset;
        }
    }
}
