/*
 * Drives the double-jump button. Its image shows the ready sprite while player.jumpBtn is set and
 * the cooldown sprite otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class DumbTest : MonoBehaviour
{
    private PlayerController player;

    private Image image;
    [SerializeField]
    private Sprite abilBtn;
    [SerializeField]
    private Sprite cooldownBtn;

    // Start is called before the first frame update
    void Start()
    {
        player = FindObjectOfType<PlayerController>();

        image = GetComponent<Image>();
        image.sprite = abilBtn;
    }

    // Update is called once per frame
    void Update()
    {
        // Unity's null test also treats a destroyed player as missing, so the search repeats until
        // one exists.
        if (!player)
        {
            player = FindObjectOfType<PlayerController>();
        }
        else
        {

            // The image reads jumpBtn before this frame updates it, so it trails the state by one
            // frame.
            if (player.jumpBtn)
            {
                image.sprite = abilBtn;
            }
            else
            {
                image.sprite = cooldownBtn;
            }

            if (StateManager.playerState == State.hangtime && player.doubleJump)
            {
                player.jumpBtn = true;
            }
            else
            {
                player.jumpBtn = false;
            }

            player.TapDoubleJump();

        }
        
    }

    /// <summary>
    /// Looks the player up again on each press.
    /// </summary>
    public void DumbButton()
    {
        player = FindObjectOfType<PlayerController>();

        player.DoubleJump();
    }
}
