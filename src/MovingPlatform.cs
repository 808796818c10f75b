/*
 * Moves a platform back and forth at speed, turning at triggers tagged "PlatformWall". It carries
 * the player along while the player's Step collider stays inside its trigger.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour
{
    public float speed;
    public bool movingRight;

    PlayerController player;
    private Animator animController;

    // Start is called before the first frame update
    void Start()
    {
        player = FindObjectOfType<PlayerController>();
        animController = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if(movingRight)
        {
            transform.position += Vector3.right * speed * Time.deltaTime;
        }
        else
        {
            transform.position += Vector3.left * speed * Time.deltaTime;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "PlatformWall")
        {
            movingRight = !movingRight;
            animController.SetTrigger("DirSwitch");
        }
    }

    void OnTriggerStay2D(Collider2D collider)
    {
        // Since && binds tighter than ||, this means a Step collider is present and the player is
        // standing, jumping or walking. Other states are not carried.
        if(collider.GetComponent<Step>() && StateManager.playerState == State.standing

            || collider.GetComponent<Step>() && StateManager.playerState == State.jumping ||
            collider.GetComponent<Step>() && StateManager.playerState == State.walking)
        {
            // This runs per physics step, where Time.deltaTime is the fixed step, so the player
            // gains the platform's speed per second.
            if (movingRight)
            {
                player.transform.position += Vector3.right * speed * Time.deltaTime;
            }

            else
            {
                player.transform.position += Vector3.left * speed * Time.deltaTime;
            }
        }
    }
}
