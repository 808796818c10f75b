/*
 * Kills the player on touch, through either a trigger or a solid collider. It switches the player
 * to the dead state and, three seconds later, has WorldController run its game-over check. Only
 * the trigger path also plays the death sounds.
 */
using UnityEngine;

public class DeathBringer : MonoBehaviour
{
    private PlayerController player;
    private WorldController wc;
    private VOSFXcontroller sound;

    // Start is called before the first frame update
    void Start()
    {
        player = FindObjectOfType<PlayerController>();
        wc = FindObjectOfType<WorldController>();
        sound = FindObjectOfType<VOSFXcontroller>();
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        // The dead-state check lets only the first touch count.
        if (collider.GetComponent<PlayerController>() && StateManager.playerState != State.dead)
        {
            player.StateToDead();
            Invoke("LoadLoseScreen", 3);
            sound.DeathEffectSound();

            sound.DeadSound(player.playerType);
            
        }
    }

    void OnCollisionEnter2D(Collision2D collider)
    {
        // The state check stops repeat hits from queuing another lose-screen call.
        if (collider.gameObject.GetComponent<PlayerController>() && StateManager.playerState != State.dead)
        {
            player.StateToDead();
            Invoke("LoadLoseScreen", 3);
        }
    }

   
    private void LoadLoseScreen()
    {
        wc.GameOverCheck();
    }
}
