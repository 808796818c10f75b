using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Writes the score, high score, gem count and unlocked characters to this Text every frame. The
/// scores are read on each Update, but the gem total is read once at Start.
/// </summary>
public class WinScreenScore : MonoBehaviour {

    private Text text;
    private int unlocks;
    private int totalGemsInGame;

    void Start()
    {
        // Ten gems per level after the first six; for example, a maxGameIndex of 20 gives 140.
        totalGemsInGame = (GameMaster.maxGameIndex - 6) * 10;
        text = GetComponent<Text>();
        unlocks = PlayerPrefsManager.GetGemTotal();
    }
    
    /// <summary>
    /// Uses the same 45, 95 and 135 thresholds as CharacterUnlockManager; for example, 100 gems
    /// gives "Oakfang, Salazar".
    /// </summary>
    private string CharactersUnlocked()
    {
        if(unlocks >= 45 && unlocks < 95)
        {
            return "Oakfang";
        }
        if (unlocks >= 95 && unlocks < 135)
        {
            return "Oakfang, Salazar";
        }

        if (unlocks >= 135)
        {
            return "Oakfang, Salazar, Masked Tiger";
        }
        return "none";
    }

	// Update is called once per frame
	void Update () {
        int currentScore = PlayerPrefsManager.GetCurrentScore();
        int highScore = PlayerPrefsManager.GetHighScore();

        text.text = "Your Score: " + currentScore + "\nHigh Score: " + highScore  + "\nTotal Gems Collected: " + unlocks + " of " + totalGemsInGame + "\nCharacters Unlocked: " + CharactersUnlocked();
	}
}
