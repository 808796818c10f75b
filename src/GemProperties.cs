/*
 * A collectible gem. On touching the player, it plays the gem sound, adds the world's gemValue to
 * the score and destroys itself, leaving a null slot that GameMaster.GetGems counts. Gems already
 * saved are dimmed through colorChange.
 */
using UnityEngine;

public class GemProperties : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;
    private WorldController worldController;

    public bool colorChange;
    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        worldController = FindObjectOfType<WorldController>();
    }

    // Update is called once per frame
    void Update()
    {
        // This runs in Update so that a flag set before Start still finds spriteRenderer ready.
        if (colorChange)
        {
            CollectedColorChange();
            colorChange = false;
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            //Play a sound!
            VOSFXcontroller soundControl = FindObjectOfType<VOSFXcontroller>();
            soundControl.GemCollectSound();


            GameMaster.score += worldController.gemValue;

            Destroy(this.gameObject);
        }
    }

    public void CollectedColorChange()
    {
        // Half alpha on a white tint keeps the sprite's colours but makes it see-through.
        Color newCol = new Color(1, 1, 1, 0.5f);
        spriteRenderer.color = newCol;
    }
}
