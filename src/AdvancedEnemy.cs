/*
 * Runs a pirate enemy that chases the player seen on horizontal raycasts, dies when the player
 * lands on it, and otherwise walks back home. FixedUpdate chooses between chasing, pausing after
 * contact, returning and, once dead, fleeing. OnCollisionEnter2D starts the pause through
 * timeCheck, and PirateDeath sets dead. Every turn goes through FlipX.
 */
using UnityEngine;

public class AdvancedEnemy : MonoBehaviour
{

    [SerializeField] private float lineOfSight;
    [SerializeField] private float speed;
    [SerializeField] private LayerMask raycastMask = ~0; // uses value of "Everything" layer
    private Vector3 startingPosition;
    /// <summary>
    /// FlipX reads legs[0] to legs[3] and feet[0] to feet[2], and the two renderer arrays need two
    /// entries each.
    /// </summary>
    [SerializeField] private Sprite[] legs;
    [SerializeField] private Sprite[] feet;
    [SerializeField] private SpriteRenderer[] legsObj;
    [SerializeField] private SpriteRenderer[] feetObj;
    [SerializeField] private GameObject body;
    private Animator anim;

    /// <summary>
    /// Set on each return step spent outside the home band, so the enemy turns round once on
    /// arrival.
    /// </summary>
    private bool leftStart;

    private bool dead;

    private bool flee;

    [SerializeField] private bool FlipOnX;

    private float timeCheck;

    private Vector3 fleeDir;

    // Start is called before the first frame update
    void Start()
    {
        startingPosition = transform.position;
        anim = GetComponent<Animator>(); 

        if (FlipOnX == true)
        {
            FlipX();
        }

        // A start value far in the past keeps the post-contact pause below from firing before the
        // first touch.
        timeCheck = -999;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (!dead)
        {
            RaycastHit2D hitInfoRight = Physics2D.Raycast(transform.position, Vector2.right, lineOfSight, raycastMask);
            RaycastHit2D hitInfoLeft = Physics2D.Raycast(transform.position, Vector2.left, lineOfSight, raycastMask);
            RaycastHit2D hitInfoTop = Physics2D.Raycast(transform.position, Vector2.up, 0.75f, raycastMask);

            // The short upward ray finds a player standing on the enemy. dead is only read at the
            // top, so the rest of this step still runs after a stomp.
            if (hitInfoTop.collider != null && hitInfoTop.collider.gameObject.tag == "Player")
            {
                PirateDeath();
            }

            // A side hit that is not the player still skips the pause and the return home, so the
            // enemy stays where it is.
            if (hitInfoLeft.collider != null || hitInfoRight.collider != null)
            {
                if (hitInfoRight.collider != null)
                {
                    if (hitInfoRight.collider.gameObject.tag == "Player")
                    {
                        // Time.deltaTime is the fixed step here: speed 2 with a 0.02 s step moves
                        // 0.04 units.
                        transform.position += Vector3.right * (speed * Time.deltaTime);
                        anim.SetBool("running", true);

                        if (body.transform.localScale.x < 0)
                        {
                            FlipX();
                        }
                    }
                }

                // If the player is hit on both sides, the two moves cancel and the enemy ends
                // facing left.
                if (hitInfoLeft.collider != null)
                {
                    if (hitInfoLeft.collider.gameObject.tag == "Player")
                    {
                        transform.position += Vector3.left * (speed * Time.deltaTime);
                        anim.SetBool("running", true);

                        if (body.transform.localScale.x > 0)
                        {
                            FlipX();
                        }
                    }
                }
            }

            else if (transform.position != startingPosition && Time.time < timeCheck + 4)
            {
                anim.SetBool("running", false);
            }
            else
            {
                MoveToStart();
            }
        }
        else
        {
            // The first dead step turns the body round and picks the way it now faces; flee keeps
            // it fleeing that way.
            if (body.transform.localScale.x < 0 && !flee)
            {
                FlipX();
                fleeDir = Vector3.right;
                flee = true;
            }

            if (body.transform.localScale.x > 0 && !flee)
            {
                FlipX();
                fleeDir = Vector3.left;
                flee = true;
            }

            // Rises a quarter of speed for each full speed sideways: speed 4 gives 4 units across
            // and 1 up per second.
            transform.position += (fleeDir + Vector3.up * 0.25f) * speed * Time.deltaTime;
        }
    }

    /// <summary>
    /// Only x is compared, with a ±0.1 band. Example: from x = 3 with home 0, it walks left facing
    /// left, and once x &lt; 0.1 it stops and turns to face right.
    /// </summary>
    private void MoveToStart()
    {
        if (transform.position != startingPosition)
        {
            if (transform.position.x > startingPosition.x + 0.1)
            {
                transform.position += Vector3.left * (speed * Time.deltaTime);
                anim.SetBool("running", true);

                if (body.transform.localScale.x > 0)
                {
                    FlipX();
                }
            }

            else if (transform.position.x < startingPosition.x - 0.1)
            {
                transform.position += Vector3.right * (speed * Time.deltaTime);
                anim.SetBool("running", true);

                if (body.transform.localScale.x < 0)
                {
                    FlipX();
                }
            }
        }

        if (transform.position.x < startingPosition.x + 0.1f && transform.position.x > startingPosition.x - 0.1f)
        {
            anim.SetBool("running", false);

            if (leftStart == true)
            {
                FlipX();
                leftStart = false;
            }
        }
        else
        {
            leftStart = true;
        }
    }

    /// <summary>
    /// Negates the body's scale x, then puts the front leg at sorting order 3 and the back one at 0
    /// to match the new facing. A scale x of exactly zero matches neither branch.
    /// </summary>
    private void FlipX()
    {
        body.transform.localScale = new Vector3(body.transform.localScale.x * -1, body.transform.localScale.y, body.transform.localScale.z);

        if (body.transform.localScale.x < 0)
        {
            legsObj[0].sprite = legs[3];
            legsObj[0].sortingOrder = 0;

            feetObj[0].sprite = feet[2];

            legsObj[1].sprite = legs[1];
            legsObj[1].sortingOrder = 3;

            feetObj[1].sprite = feet[0];
        }

        if (body.transform.localScale.x > 0)
        {
            legsObj[0].sprite = legs[0];
            legsObj[0].sortingOrder = 3;

            feetObj[0].sprite = feet[0];

            legsObj[1].sprite = legs[2];
            legsObj[1].sortingOrder = 0;

            feetObj[1].sprite = feet[1];
        }
    }

    /// <summary>
    /// Each touch restarts the four-second pause in FixedUpdate.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            timeCheck = Time.time;
        }
    }

    /// <summary>
    /// Removing the Rigidbody2D and disabling the capsule stop physics from moving the enemy and
    /// let the player pass through. From then on FixedUpdate only flees.
    /// </summary>
    public void PirateDeath()
    {
        Rigidbody2D rb = GetComponent<Rigidbody2D>();
        Destroy(rb);

        CapsuleCollider2D collider = GetComponent<CapsuleCollider2D>();

        anim.SetTrigger("dead");
        collider.enabled = false;
        dead = true;
    }
}
