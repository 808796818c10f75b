/*
 * Button handlers that look up the scene's LevelManager on each click and load a scene. Continue
 * goes straight to the latest level until the player has 45 gems, and after that it goes to
 * character select. The other buttons load fixed scenes.
 */
using UnityEngine;

public class ContinueBtnActions : MonoBehaviour {

    public void ContinueBtn()
    {
        LevelManager levelManager = FindObjectOfType<LevelManager>();
        //if you don't have enough gems load, latest level
        if(PlayerPrefsManager.GetGemTotal()<45)
        {
            levelManager.LoadLatestLevel();
        }
        else
        {
            //if you have enough gems load character select
            levelManager.LoadLevel("01d Character-Select");
        }
    }

    public void NewGameBtn()
    {
        LevelManager levelManager = FindObjectOfType<LevelManager>();
        levelManager.LoadNewGame();
    }

    public void CharSelBtn()
    {
        LevelManager levelManager = FindObjectOfType<LevelManager>();
        levelManager.LoadLevel("01d Character-Select");
    }

    public void LvlSelBtn()
    {
        LevelManager levelManager = FindObjectOfType<LevelManager>();
        levelManager.LoadLevel("01c Level-Select");
    }
}
