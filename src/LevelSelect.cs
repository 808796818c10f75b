/*
 * Level-select button. It colours itself green if its level is unlocked and red if not. On click
 * it loads that level, but only when the level is unlocked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelect : MonoBehaviour
{
    public int level;
    LevelDisplayController levelDisplayController;
    // Start is called before the first frame update
    void Start()
    {
        if(PlayerPrefsManager.IsLevelUnlocked(level)){ 
            GetComponent<Image>().color = new Color32(0, 255, 0, 255); 
        } 
        else{
            GetComponent<Image>().color = new Color32(255, 0, 0, 255); 
        }
    }

    public void LoadSelectedLevel(){
         // The level number is used directly as the build index of the scene to load.
         if(PlayerPrefsManager.IsLevelUnlocked(level) && level <= SceneManager.sceneCountInBuildSettings){ 
            SceneManager.LoadScene(level);
         }
    }
}
