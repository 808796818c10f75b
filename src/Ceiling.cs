using UnityEngine;

/// <summary>
/// Keeps a trigger just above the player and reports through ceilingPresent whether a "canClimb"
/// surface is overhead.
/// </summary>
public class Ceiling : MonoBehaviour
{
    private PlayerController player;
    private Vector3 offset;

    // Start is called before the first frame update
    void Start()
    {
        player = FindObjectOfType<PlayerController>();
        offset = new Vector3(0, 0.6f, 0);

        player.ceilingPresent = false;
    }

    // Update is called once per frame
    void Update()
    {
        this.transform.position = player.transform.position + offset;
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "canClimb")
        {
            player.ceilingPresent = true;
        }
    }

    /// <summary>
    /// Any collider leaving clears the flag, not just "canClimb" ones.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        player.ceilingPresent = false;
    }
}
