/*
 * Rewrites a Text component every frame with the player's state, velocity, drag, gravity scale,
 * jump power, move speed and jump time for on-screen debugging. If no player controller is held,
 * it searches again each frame and shows a fallback message until one appears.
 */
using UnityEngine;
using UnityEngine.UI;

public class StateTracker : MonoBehaviour
{
    PlayerController playerController;
    Text text;

    // Use this for initialization
    void Start()
    {
        playerController = FindObjectOfType<PlayerController>();
        text = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        DebugLogs();
    }

    public void DebugLogs()
    {
        if (playerController)
        {
            // Each float is rounded to two decimals by scaling by 100, rounding and dividing back,
            // so a velocity of 3.14159 shows as 3.14.
            text.text = "Player State: "
                + StateManager.playerState + " "

            + "\nPlayer's Velocity: "
                + (Mathf.Round(playerController.rb.velocity.x * 100) / 100)
                + "x "
                + (Mathf.Round(playerController.rb.velocity.y * 100) / 100)
                + "y "

            + "\nPlayer's Drag: "
                + playerController.rb.drag + " "

            + "\nAffect of gravity: (scale 0 to 1) "
                + (Mathf.Round(playerController.rb.gravityScale * 100) / 100) + " "

            + "\nJump: " + (Mathf.Round(playerController.jumpPower * 100) / 100)
                + " move: " + (Mathf.Round(playerController.moveSpeed * 100) / 100) + " "

            + "\nJump Time: " + (Mathf.Round(playerController.jumpTime * 100) / 100) + " "
            + "\n";
        }
        else
        {
            // Searching again here lets the readout recover once a player exists.
            playerController = FindObjectOfType<PlayerController>();
            if (!playerController)
            {
                text.text = "Something seems to be missing";
            }
        }

    }
}
