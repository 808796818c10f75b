/*
 * Runs the end-of-level win screen. Start hides the stats box and the unlock panel, locks the
 * continue button, and schedules GameEnd after fadeTime (1 s). GameEnd shows stats on game levels,
 * sets the camera's winState, starts the fade and pauses WorldController. Update then raises the
 * fade panel's alpha; at 0.25 it checks for character unlocks and at 0.5 it enables Continue.
 * EndLevelLoadNext stores the score, resumes and loads the next level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WinControls : MonoBehaviour
{
    WorldController worldController;
    LevelManager levelManager;
   private float spawnTime;
    public Text stats;
    public Image fadePanel;
    /// <summary>
    /// Alpha builds up in this field and is copied to fadePanel; it starts as fully transparent
    /// white.
    /// </summary>
    Color currentColor = new Color(1f, 1f, 1f, 0f);
    float fadeTime; //delay for text to pop

    bool fadeNow;

    public Image statsBox;
    [SerializeField] Button continueBtn;
    bool btnSwitch;
    bool charSwitch; 
    [SerializeField] Sprite[] characters;
    [SerializeField] GameObject newCharacter;
    [SerializeField] Image newCharacterPort;
    [SerializeField] Text newCharText;


    // Start is called before the first frame update
    void Start()
    {
        continueBtn.interactable = false;
        fadeTime = 1; 
        
       
        worldController = FindObjectOfType<WorldController>();
        levelManager = FindObjectOfType<LevelManager>();
        fadePanel.color = new Color(1, 1, 1, 0);
        spawnTime = Time.time;

        statsBox.gameObject.SetActive(false);
        newCharacter.SetActive(false);
        
       
        // Invoke calls GameEnd by name after the delay, so renaming that method would silently
        // break this call.
        Invoke("GameEnd", fadeTime); 
        
       
    }

    void Update(){ 
         
             if(fadePanel.color.a < 1 && fadeNow == true){
                // Fixed step per frame: about 50 frames to reach 0.25, 100 to reach 0.5 and 200 to
                // become opaque, whatever the frame time.
                float update = .005f; 
                currentColor.a += update;
                fadePanel.color = currentColor;
        }

        // The charSwitch and btnSwitch latches make each threshold action run only once.
        if(fadePanel.color.a >= .25 && charSwitch == false ){ 
            CharacterChecker();
            charSwitch = true; 
        }


        if(fadePanel.color.a >= .5 && btnSwitch == false){
            continueBtn.interactable = true;
            btnSwitch = true; 
        }

    }
    void GameEnd(){       
        //stats are shown in game levels
        if(GameMaster.IsGameLevel()){ 
            statsBox.gameObject.SetActive(true);
            stats.text = GameMaster.StatsText(worldController.gem, worldController.courseTimes);
          
        }
        WinAnimationTrigger();
      
        worldController.PauseGame();  
    }

    public void EndLevelLoadNext(){ 
        // Carries this level's score forward to the next level and saves it before the load.
        GameMaster.previousLevelPoints = GameMaster.score; 
       
        PlayerPrefsManager.SetCurrentScore(GameMaster.score);  
        PlayerPrefsManager.SetHighScore();
        GameMaster.deathsThisLevel = 0; 
        worldController.ResumeGame();
        levelManager.LoadNextLevel();
    }

    public void WinAnimationTrigger(){ 
            fadeNow = true;
            CameraControl cameraControl = FindObjectOfType<CameraControl>();   
            cameraControl.winState = true; 
    }

    void CharacterChecker(){ 
        int gems = PlayerPrefsManager.GetGemTotal();

        // The thresholds 45, 95 and 135 match GameChecker's UnlockScreenChecker, and unlocksShown
        // records which unlock has been shown. The checks are sequential ifs, so with 100 gems and
        // unlocksShown at 0, the first branch sets it to 1 and the second then matches, leaving
        // the second character displayed.
        if(gems >= 45 && GameMaster.unlocksShown == 0){ 
            newCharacter.SetActive(true); 
            newCharacterPort.sprite = characters[0];
            newCharText.text = gems + " Gems Collected! \nOakfang \nAbility: Create platforms";
            GameMaster.unlocksShown = 1; 
        }

        if(gems >= 95 && GameMaster.unlocksShown == 1){ 
            newCharacter.SetActive(true); 
            newCharacterPort.sprite = characters[1];
            newCharText.text = gems + " Gems Collected! \nSalazar Pawberts \nAbility: Attack";
            GameMaster.unlocksShown = 2;
        }

        if(gems >= 135 && GameMaster.unlocksShown == 2){ 
            newCharacter.SetActive(true); 
            newCharacterPort.sprite = characters[2];
            newCharText.text = gems + " Gems Collected! \nShining Tiger \nAbility: Double Jump";
            GameMaster.unlocksShown = 3;
        }
        
    }
}
