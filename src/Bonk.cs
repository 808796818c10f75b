using UnityEngine;

/// <summary>
/// Trigger 0.3 units above the player; touching "canClimb" sets the bonk state.
/// </summary>
public class Bonk : MonoBehaviour
{
    private PlayerController player;
    private Vector3 offset;

    // Start is called before the first frame update
    void Start()
    {
        player = FindObjectOfType<PlayerController>();
        offset = new Vector3(0, 0.3f, 0);
    }

    // Update is called once per frame
    void Update()
    {
        this.transform.position = player.transform.position + offset;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "canClimb")
        {
            player.StateToBonk();
        }
    }
}
