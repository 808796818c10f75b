/*
 * Shows a flashing warning banner while the player is inside the trigger, and for a while after an
 * object tagged "NoCollision" enters it. Update flashes the sprite whenever it is enabled.
 * LoSChecker keeps rescheduling itself until a full second passes with no new entry.
 */
using UnityEngine;

public class WarningTrigger : MonoBehaviour
{
    private SpriteRenderer spriteRend;
    /// <summary>
    /// Starts opaque, so the first flash fades out; the alpha carries over between showings.
    /// </summary>
    private Color currentColor = Color.white;
    private bool fadeOut = true;
    private bool playerInside;

    public bool LoSEnable;

    // Start is called before the first frame update
    void Start()
    {
        spriteRend = GetComponent<SpriteRenderer>();
        spriteRend.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (spriteRend.enabled == true)
        {
            FlashingBanner();
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            spriteRend.enabled = true;
            playerInside = true;
        }

        if(col.gameObject.tag == "NoCollision")
        {
            spriteRend.enabled = true;
            if(LoSEnable == false)
            {
                LoSEnable = true;
            }
            // Example: an entry at 0 s sets the flag. At 1 s the check clears it and waits again,
            // and at 2 s, with no new entry, the banner hides unless the player is inside. Each
            // entry starts its own chain.
            Invoke("LoSChecker", 1);
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            // Leaving hides the banner even while a NoCollision chain is still pending.
            spriteRend.enabled = false;
            playerInside = false;
        }
    }

    /// <summary>
    /// Hides the banner after a full second with no new "NoCollision" entry, unless the player is
    /// inside; otherwise clears the flag and checks again.
    /// </summary>
    private void LoSChecker()
    {
        if(LoSEnable == false)
        {
            spriteRend.enabled = playerInside;
        }
        else
        {
            LoSEnable = false;
            Invoke("LoSChecker", 1);
        }
    }

    void FlashingBanner()
    {
        if (fadeOut == true)
        {
            if (currentColor.a <= 0)
            {
                fadeOut = false;
                return;
            }
            // Each fade takes half a second, so a full flash takes one second. The alpha can
            // overshoot 0 or 1 by one frame's step before turning.
            float alpha = Time.deltaTime / 0.5f;
            currentColor.a -= alpha;
            spriteRend.color = currentColor;
        }

        if (fadeOut == false)
        {
            if (currentColor.a >= 1)
            {
                fadeOut = true;
                return;
            }

            float alpha = Time.deltaTime / 0.5f;
            currentColor.a += alpha;
            spriteRend.color = currentColor;
        }
    }

}
