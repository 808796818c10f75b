/*
 * Hidden debug switch for the demo menu. Every fifth call flips the shared GameMaster.devMode, and
 * every call rewrites the "Version" text to show whether dev mode is on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DemoMenuManager : MonoBehaviour {  
    private int toggleCount; 
    Text versionTxt;

    public void DebugModeToggle(){
        //clicking 5 times toggles the debug mode on/off
        toggleCount++;
         // The counter resets after each flip, so five more clicks are needed to flip back.
         if(toggleCount >= 5){
            GameMaster.devMode = !GameMaster.devMode;
            toggleCount = 0;
         }
        
        if(GameMaster.devMode){
            Text versionTxt = GameObject.Find("Version").GetComponent<Text>();
            versionTxt.text = "Demo\ndev mode";
        }
        else{
            Text versionTxt = GameObject.Find("Version").GetComponent<Text>();
            versionTxt.text = "Demo";
        }
    }
}
