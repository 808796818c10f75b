/*
 * Walks an enemy left or right at speed units per second and turns it round whenever it enters a
 * trigger tagged "Reversal". DeathTrigger halts it and leaves the rest to the "death" animation.
 */
using UnityEngine;

public class BasicEnemy : MonoBehaviour
{
    public float speed;
    public bool movingRight;
    private Animator enemyAnim;
    private Transform enemyBody;

    // Start is called before the first frame update
    void Start()
    {
        enemyAnim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (movingRight)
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
        if (other.gameObject.tag == "Reversal")
        {
            enemyAnim.SetTrigger("switch");
            movingRight = !movingRight;

            // Only the first child is mirrored, so the visible body must be child 0.
            enemyBody = this.gameObject.transform.GetChild(0);
            enemyBody.transform.localScale = new Vector3(enemyBody.transform.localScale.x * -1, enemyBody.transform.localScale.y, enemyBody.transform.localScale.z);
        }
    }

    public void DeathTrigger()
    {
        // With speed at zero, Update keeps running but adds nothing. Disabling the collider also
        // stops any further Reversal hits.
        speed = 0;
        Collider2D collider = GetComponent<Collider2D>();
        collider.enabled = false;
        enemyAnim.SetTrigger("death");
    }
}
