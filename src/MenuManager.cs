using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI; 

public class MenuManager : MonoBehaviour {
    //message to users goes here on start, use as the finale
    //set it to 0 if you are releasing a new update with instructions
     public int messageNumber; 

    private int toggleCount; //toggle debug mode
    GameObject messagetoUsers; 

    // Use this for initialization
    void Start () {
         print("jump " + PlayerPrefsManager.GetToggleJumpGuide());
         LocalSound.currentVolume = PlayerPrefsManager.GetSFXVolume();

        //this code here is good for the tutorial level, allows the user to use shift 
        //which forces/sets the playerController back into a countdown state
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02f;

         Text versionTxt = GameObject.Find("Version").GetComponent<Text>(); 

        messagetoUsers = GameObject.Find("MessageToUsers");
        // The message shows only when messageNumber differs from the stored one. It is stored
        // right after the check, so it shows once per number.
        if(PlayerPrefsManager.GetGameMessage() == messageNumber && messagetoUsers){
            messagetoUsers.SetActive(false); 
        }

        PlayerPrefsManager.SetGameMessage(messageNumber);
        
        //when you modify the version number in the build settings, it will sync to here

        versionTxt.text = Application.version;
       
        // Until level 6 is reached, the selected character is forced back to 0 at every menu
        // start.
        if(PlayerPrefsManager.GetLatestLevel() < 6){ 
            //set to 0 on new version release in case of error
            PlayerPrefsManager.SetPlayer(0); 
        }
       
    }

     public void DebugModeToggle(){
        //clicking 5 times toggles the debug mode on/off
        toggleCount++;
         // The fifth click flips devMode. The label always shows the build version, plus a dev
         // mode line when it is on.
         if(toggleCount >= 5){
            GameMaster.devMode = !GameMaster.devMode;
            toggleCount = 0;
         }
        
        if(GameMaster.devMode){
            Text versionTxt = GameObject.Find("Version").GetComponent<Text>();
            versionTxt.text = Application.version + "\ndev mode";
        }
        else{
            Text versionTxt = GameObject.Find("Version").GetComponent<Text>();
            versionTxt.text = Application.version;
        }
    }
}
