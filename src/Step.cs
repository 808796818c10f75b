using UnityEngine;
using UnityEngine.UI;

public class Step : MonoBehaviour
{

    PlayerController player;
    Vector3 offset;

    // Use this for initialization
    void Start()
    {
        player = FindObjectOfType<PlayerController>();

        //this offset will allow you to teleport your collisions to the floor
        offset = new Vector3(0, -.7f, 0);
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = player.transform.position + offset;
    }

    void OnTriggerStay2D(Collider2D collision)
    {
        //if your vertical is at zero or nearly there, and if you're falling or standing
        if (((collision.gameObject.tag == "canClimb" && player.rb.velocity.y == 0) ||
            (collision.gameObject.tag == "OneWay" && player.rb.velocity.y == 0) ||
            (collision.gameObject.tag == "NonGrabBlock" && player.rb.velocity.y == 0)) &&
            (StateManager.playerState == State.hangtime || StateManager.playerState == State.none ||
            StateManager.playerState == State.falling))
        {
            player.StateToStanding();
        }
    }
}
