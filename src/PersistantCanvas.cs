/*
 * In-level HUD that survives scene loads through DontDestroyOnLoad until no PlayerController
 * remains; at that point it saves the high score, clears deathsThisLevel and destroys itself.
 * Start resets per-run state (three lives, the current score and previous-level points), hides the
 * State Tracker and adds the ability button for the chosen character. TogglePause creates the
 * PauseScreen prefab as a child and pauses WorldController. A second call either closes the assist
 * panel or saves the volumes, destroys the menu and resumes. Lives greys out hearts as lives drop.
 */
using UnityEngine;
using UnityEngine.UI;

public class PersistantCanvas : MonoBehaviour
{
     /// <summary>
     /// Set to 3 in Start, which runs only once because the object persists, so the count carries
     /// across levels.
     /// </summary>
     public int livesLeft;
    private GameObject heart2;
    private GameObject heart3;

    public AudioClip Button;
    /// <summary>
    /// Current visibility of the State Tracker. It starts false, so the tracker is hidden at first.
    /// </summary>
    bool toggle;
    private GameObject stateTracker;
    private GameObject menu;
    private GameObject AbButton;

    AnimationController animController;
    public GameObject PauseScreen;
    WorldController worldController; 
    PlayerController playerController;
    Slider volumeSlider; 
    Slider sfxSlider; 

     //ability UI buttons
    public GameObject abilityButton1;
    public GameObject abilityButton2;
    public GameObject abilityButton3;

    public GameObject UIbar;
    /// <summary>
    /// Counts DebugMode taps toward the tracker toggle.
    /// </summary>
    int debug = 0;
    public bool statsOn; 

    void Awake(){
        // Keeps this canvas, along with its lives and cached UI, alive across level loads.
        DontDestroyOnLoad(gameObject);
        
    }

    // Start is called before the first frame update
    void Start()
    {
        GameMaster.previousLevelPoints = 0; 
        livesLeft = 3;
        PlayerPrefsManager.SetCurrentScore(0); 
        stateTracker = GameObject.Find("State Tracker");
        stateTracker.gameObject.SetActive(toggle);
        worldController = FindObjectOfType<WorldController>();
        animController = FindObjectOfType<AnimationController>();  
        playerController = FindObjectOfType<PlayerController>();
         
        CharacterCheck();

    }

    // Update is called once per frame
    void Update()
    {
        // When a scene has no PlayerController, the run is over: the high score is saved and the
        // HUD removes itself.
        if(!FindObjectOfType<PlayerController>()){ 
            PlayerPrefsManager.SetHighScore();
            GameMaster.deathsThisLevel = 0; 
            Destroy(gameObject);
        }
    }

    public void Lives(){ 
            heart2 = GameObject.Find("Heart (2)");
            heart3 = GameObject.Find("Heart (3)");
          
            livesLeft--;

            // Example: the first hit takes 3 to 2 and greys Heart (3); the second takes 2 to 1 and
            // greys Heart (2). Further drops change no heart here.
            if(livesLeft == 2){ 
            Image heartSprite = heart3.GetComponent<Image>(); 
            heartSprite.color = Color.grey; 
        }

        if(livesLeft == 1){ 
            Image heartSprite = heart2.GetComponent<Image>(); 
            heartSprite.color = Color.grey; 
        }   
    }

     public void DebugMode(){ 
        if(GameMaster.devMode){ 
            // Trace: calls one to six raise debug from 0 to 6, and the seventh call sees 6 > 5,
            // toggles the tracker and resets the count. So seven taps in dev mode flip the
            // tracker.
            if(debug <= 5){ 
                debug++;
            }
            else{ 
                AudioSource.PlayClipAtPoint(Button, transform.position);
                toggle = !toggle;
                stateTracker.gameObject.SetActive(toggle);
                debug = 0;
            }
        }
     }

     
    public void TogglePause(){ 
        // These are looked up again on each call because this canvas outlives the scene objects it
        // cached in Start.
        worldController = FindObjectOfType<WorldController>();
        playerController = FindObjectOfType<PlayerController>();
        AudioSource.PlayClipAtPoint(Button, transform.position);

      

        // Unity's null check is true before the first pause and after Destroy(menu), so each press
        // alternates between opening and closing.
        if(!menu){ 
            //make canvas
            menu = Instantiate(PauseScreen, new Vector3(0f, 0f, 0f), transform.rotation);
            menu.transform.SetParent(transform);
            menu.transform.localScale = Vector3.one;

            // The sliders are found by name right after instantiation, so the PauseScreen prefab
            // must contain objects with these names.
            volumeSlider = GameObject.Find("Volume Slider").GetComponent<Slider>();
            sfxSlider = GameObject.Find("SFX Volume Slider").GetComponent<Slider>();

        

             volumeSlider.value = PlayerPrefsManager.GetMasterVolume(); 
             sfxSlider.value = PlayerPrefsManager.GetSFXVolume();

             worldController.PauseGame();
        }
        
        else if(menu){ 
            PauseMenu pauseMenu = FindObjectOfType<PauseMenu>();
            
            // While the assist panel is open, a press only closes the panel and the game stays
            // paused.
            if(pauseMenu.assist.activeSelf){
                pauseMenu.AssistScreenToggle();
            }
            else{
                PlayerPrefsManager.SetMasterVolume(volumeSlider.value);
                PlayerPrefsManager.SetSFXVolume(sfxSlider.value);
                 Destroy(menu); 
                // A stored value of 0 turns the jump guide on; any other value turns it off.
                if(PlayerPrefsManager.GetToggleJumpGuide() == 0){//toggle settings saved on restart
                    playerController.guideToggle = true;
                }
                else{ 
                     playerController.guideToggle = false;
                }
                worldController.ResumeGame();
            }
            
        }
        
        

        
    }

     public void ToggleTime(){ 
        animController = FindObjectOfType<AnimationController>();
        // Acts only when StopEverything is set: it clears the flag and restores timeScale 1 and
        // fixedDeltaTime 0.02. Otherwise it does nothing.
        if(animController.StopEverything){
            animController.StopEverything = false;    
            Time.timeScale = 1.0f;
            Time.fixedDeltaTime = 0.02f;
        }
      
      
     }

    /// <summary>
    /// Adds one ability button for player 1, 2 or 3, and none for any other value. The button is
    /// parented to UIbar at local position (205, -5).
    /// </summary>
    public void CharacterCheck(){ 
        if(PlayerPrefsManager.GetPlayer() == 1){ 
            AbButton = Instantiate(abilityButton1, new Vector3(1100f, 113f, 0f), transform.rotation);
            AbButton.transform.SetParent(UIbar.transform);
            AbButton.transform.localScale = Vector3.one;
            AbButton.transform.localPosition = new Vector3(205f, -5f, 0f);
        }
        if(PlayerPrefsManager.GetPlayer() == 2){ 
             AbButton = Instantiate(abilityButton2, new Vector3(1100f, 113f, 0f), transform.rotation);
            AbButton.transform.SetParent(UIbar.transform);
            AbButton.transform.localScale = Vector3.one;
            AbButton.transform.localPosition = new Vector3(205f, -5f, 0f);
        }
        if(PlayerPrefsManager.GetPlayer() == 3){ 
             AbButton = Instantiate(abilityButton3, new Vector3(1100f, 113f, 0f), transform.rotation);
            AbButton.transform.SetParent(UIbar.transform);
            AbButton.transform.localScale = Vector3.one;
            AbButton.transform.localPosition = new Vector3(205f, -5f, 0f);
        }
    }
}
