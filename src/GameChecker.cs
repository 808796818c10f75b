using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameChecker : MonoBehaviour {
    // Use this for initialization
    void Start () {
        //reset on start assures that when a new version of the game starts, these settings will reset
        //since they are bugged
       if(PlayerPrefsManager.GetGameCheck() != 2){ 
            // Wipes every saved pref, including gems and unlocks, before the defaults are written
            // back.
            DeleteAllDataOnStart();
            PlayerPrefsManager.SetMasterVolume(.65f);
            PlayerPrefsManager.SetSFXVolume(.75f);
            PlayerPrefsManager.ResetJumpGuide();
            PlayerPrefsManager.ResetClouds();
            PlayerPrefsManager.SetGameCheck(2);
        }

        UnlockScreenChecker();
    }

    void ResetOnStart(){
        PlayerPrefsManager.ResetHighScore(); 
        PlayerPrefsManager.ResetLevelUnlock();
        PlayerPrefsManager.ResetGemTotalAndCollected();
    }

    void DeleteAllDataOnStart(){
        PlayerPrefs.DeleteAll();
    }

    //this is because of an odd bug where the unlock screen would play after level 6
    void UnlockScreenChecker(){
        // Syncs unlocksShown to saved gems so that no earned unlock shows again; for example, 100
        // gems gives 2.
        int gems = PlayerPrefsManager.GetGemTotal();

        if(gems >= 45 && gems < 95){ 
            GameMaster.unlocksShown = 1;
        }

        else if(gems >= 95 && gems < 135){ 
            GameMaster.unlocksShown = 2;
        }
        else if(gems >= 135){ 
            GameMaster.unlocksShown = 3;
        }
        else{ 
            GameMaster.unlocksShown = 0; 
        }
    }
}
