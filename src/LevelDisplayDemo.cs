using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one of five area panels chosen by a MenuState. AreaButtonPress records the requested state
/// and raises a flag, and the next Update hides every panel and then shows the matching one.
/// Underground, Forest and Sky each list a single level (7, 8 and 9) and fill in its gem and score
/// text. The screen starts on Tutorial, and AreaArray needs at least five entries.
/// </summary>
public class LevelDisplayDemo : MonoBehaviour {

    public GameObject[] AreaArray;
    public Text[] lvlText;

    private MenuState menu;
    private bool buttonPressed;
    private int[] levelsInArea;

    // Use this for initialization
    void Start () {
        menu = MenuState.Tutorial;
        AreaActiveCheck();
    }
	
	// Update is called once per frame
	void Update () {

        if (buttonPressed)
        {
            AreaActiveCheck();
        }

    }

    private void AreaActiveCheck()
    {
        SetAreasInactive();

        switch (menu)
        {
            case MenuState.Tutorial:
                AreaArray[0].gameObject.SetActive(true);
                break;
            case MenuState.Underground:
                AreaArray[1].gameObject.SetActive(true);
                // LevelTextDisplay indexes levelsInArea by lvlText position, so lvlText must have
                // no more entries than this array, which here holds one.
                levelsInArea = new int[1] { 7 };
                LevelTextDisplay();
                break;
            case MenuState.Forest:
                AreaArray[2].gameObject.SetActive(true);
                levelsInArea = new int[1] { 8 };
                LevelTextDisplay();
                break;
            case MenuState.Sky:
                AreaArray[3].gameObject.SetActive(true);
                levelsInArea = new int[1] { 9 };
                LevelTextDisplay();
                break;
            case MenuState.Space:
                AreaArray[4].gameObject.SetActive(true);
                break;
            default:
                print("out of state");
                // Returning skips clearing buttonPressed, so an unknown state is retried every
                // frame with all panels hidden.
                return;
        }
        buttonPressed = false;
    }

    private void SetAreasInactive()
    {
        foreach (GameObject areas in AreaArray)
        {
            areas.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Only records the state; the panels change on the next Update.
    /// </summary>
    public void AreaButtonPress(MenuState state)
    {
        menu = state;
        buttonPressed = true;
    }

    private void LevelTextDisplay()
    {
 
        for (int i = 0; i < lvlText.Length; i++)
        {
            int gemTotal = 0;
            for (int j = 0; j < 10; j++)
            {
                // Uses the same per-slot gem keys as LevelButton, ten per level.
                string gems = "_lvl" + levelsInArea[i] + "_num_" + j;
                if (gems != null && PlayerPrefsManager.GemsCollectedLoad(gems))
                {
                    gemTotal++;
                }
            }
            int score = PlayerPrefsManager.GetLevelScore(levelsInArea[i]);
            // For example, 6 gems and a score of 900 show "6 of 10  900".
            lvlText[i].text = gemTotal + " of 10  " + score;
        }


    }
}
