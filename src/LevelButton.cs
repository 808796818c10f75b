using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One entry in an area's level list; LevelDisplay sets lvlNumber. It shows collected gems out of
/// ten plus the saved score, or a tutorial caption, and loads its level when clicked.
/// </summary>
public class LevelButton : MonoBehaviour {

    public int lvlNumber;

    public Text lvlName;
    public Text lvlText;
    public Image lvlImage;
    public Image lvlCapsuleImage;

    [SerializeField] Text lvlGems;

    public void SetGemsText()
    {
        int gemTotal = 0;
        for (int i = 0; i < 10; i++)
        {
            // Uses the same "_lvl<level>_num_<slot>" keys as AreaButton, with ten slots per level.
            string gems = "_lvl" + lvlNumber + "_num_" + i;
            if (gems != null && PlayerPrefsManager.GemsCollectedLoad(gems))
            {
                gemTotal++;
            }
        }
        int score = PlayerPrefsManager.GetLevelScore(lvlNumber);
        // For example, 4 gems and a score of 1200 show "4 of 10  1200".
        lvlText.text = gemTotal + " of 10  " + score;
    }

    public void LoadSelectedLevel()
    {
        LevelButton lvlBtn = GetComponent<LevelButton>();
        LevelManager levelManager = FindObjectOfType<LevelManager>();

        // Levels numbered 6 or below load even when PlayerPrefs does not mark them unlocked.
        if (PlayerPrefsManager.IsLevelUnlocked(lvlNumber) || lvlNumber <= 6)
        {
            //loads level based of button reference
            levelManager.LoadLevel(lvlBtn.lvlNumber);
        }
    }

    /// <summary>
    /// Only positions 1 and 2 get captions; any other position is left blank.
    /// </summary>
    public void TutorialText(int orderNumnber)
    {
        if (orderNumnber == 1)
        {
            lvlText.text = "The Basics";
        }
        else if (orderNumnber == 2)
        {
            lvlText.text = "Follow the Gems";
        }
        else
        {
            lvlText.text = string.Empty;
        }
    }

}
