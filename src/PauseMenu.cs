/*
 * Pause-screen controls. Start fills the music and SFX sliders from saved preferences and hides
 * the assist panel unless GameMaster.assistFirst is set. From then on, every frame writes the
 * slider values back to PlayerPrefsManager and pushes the music value to MusicManager, so moving a
 * slider takes effect immediately.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseMenu : MonoBehaviour
{
    Text toggleText;
    private Canvas canvas;
    private MusicManager musicManager; 
    public Slider musicSlider; 
    public Slider sfxSlider; 

    public GameObject assist;


    // Start is called before the first frame update
    void Start()
    {
        if(!GameMaster.assistFirst){
            assist.SetActive(false);
        }
        musicManager = FindObjectOfType<MusicManager>(); 
        musicSlider.value = PlayerPrefsManager.GetMasterVolume(); 
        sfxSlider.value = PlayerPrefsManager.GetSFXVolume();
        canvas = FindObjectOfType<Canvas>();
        // overrideSorting lets this canvas use its own sorting order instead of inheriting one
        // from a parent canvas.
        canvas.overrideSorting = true; 
        
    }

    // Update is called once per frame
   void Update()
    {
       
        if(musicManager){ 
            musicManager.ChangeVolume(musicSlider.value); 
        }

        
        PlayerPrefsManager.SetMasterVolume(musicSlider.value);
        PlayerPrefsManager.SetSFXVolume(sfxSlider.value); 
    }

    public void AssistScreenToggle(){
        assist.SetActive(!assist.activeSelf);
        GameMaster.assistFirst = false;
    }

    public void SetDefaults(){
        musicSlider.value = PlayerPrefsManager.GetMasterVolume(); 
        sfxSlider.value = PlayerPrefsManager.GetSFXVolume();
        // The defaults 0.65 and 0.75 match the first-run values in GameChecker. Update saves them
        // on the next frame.
        musicSlider.value = 0.65f;
        sfxSlider.value = 0.75f;
        PlayerPrefsManager.ResetJumpGuide();
        PlayerPrefsManager.ResetClouds();
    }

    /// <summary>
    /// Reloads the current level through LevelManager and then removes this pause menu.
    /// </summary>
    public void ApplyAndRestart(){
        LevelManager levelManager = FindObjectOfType<LevelManager>();
        levelManager.ReLoadLevel();
        Destroy(gameObject);
    }
}
