using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Button that enters build mode so one platform can be placed at the clicked point.
/// </summary>
public class OakfangAbility : MonoBehaviour
{
    PlayerController player;
    public GameObject platform;
    public bool buildMode;
    public bool platUp;
    public Camera myCamera;

    //UI Graphics
    private Image image;
    [SerializeField]
    private Sprite abilBtn;
    [SerializeField]
    private Sprite cooldownBtn;

    //checks if player came from standing or grabbing
    private bool oldState;

    // Start is called before the first frame update
    void Start()
    {
        player = FindObjectOfType<PlayerController>();
        image = GetComponent<Image>();
        image.sprite = abilBtn;
        buildMode = false;
        platUp = false;
        oldState = false;
    }
    // Update is called once per frame
    void Update()
    {
        //Opens the ability for placing if buildmode is true
        PlacePlat();

        //UI Updates
        if (!platUp)
        {
            image.sprite = abilBtn;
        }

        else
        {
            image.sprite = cooldownBtn;
        }

        // Build mode shows cooldown even before a platform exists.
        if (buildMode == true)
        {
            image.sprite = cooldownBtn;
        }
    }

    //This function is to make building mode on or off, the player can place a platform after it is on.
    public void MakePlat()
    {
        //platUp is just a check to ensure the player can only place one platform
        if (!platUp)
        {
            //Below is to set oldState so the player will be returned to either climbing or standing after the platform is placed.
            if (StateManager.playerState == State.standing)
            {
                oldState = false;
            }

            if (StateManager.playerState == State.grabbing)
            {
                oldState = true;
            }

            player.StateToAbility();

            //Can place a platform.
            buildMode = true;

        }
           
    }

    //Oakfang can place a platform after they have triggered the build mode and will return there state
    public void PlacePlat()
    {
        player = FindObjectOfType<PlayerController>();

        //If the player is in build mode, platform is not up, and the state is ability then the player can place the platform
        if (buildMode && StateManager.playerState == State.ability && !platUp && Input.GetMouseButton(0))
        {
            Vector2 coordinates = player.CalculateWorldPointOfMouseClick();

            //Instantiate the platform
            Instantiate(platform, new Vector3(coordinates.x, coordinates.y, 0), Quaternion.identity);


            // platUp is never cleared, so only one platform is allowed.
            platUp = true;
            print("platUp is true");
            buildMode = false;
            // The short delay keeps the same click from acting in the restored state.
            Invoke("Reactivate", 0.25f);
            
        }
    }

    public void Reactivate()
    {
        //States return to before the player came into ability state, sending them back to standing or grabbing when the platform is placed.
        if (oldState == false)
        {
            player.StateToStanding();
        }
        else if (oldState == true)
        {
            player.StateToGrabbing();
        }
    }
}
