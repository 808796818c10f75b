/*
 * Holds game state shared across scenes as static fields and computes level scores. Gem progress
 * is stored per level and slot under keys built as "_lvl" + levelID + "_num_" + slot. A gem counts
 * as collected in the current run once its array slot is null, since GemProperties destroys the
 * gem on pickup.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameMaster {

    public static bool gamePause = false;

    public static int maxGameIndex = 22;
    public static int levelID;

    public static int levelScore;

    public static int unlocksShown;

    public static float secondCount;

    public static float uiLocation;

    public static int score;
    public static int deathsThisLevel;
    public static int previousLevelPoints;
    public static bool devMode = false;

    public static bool assistAdvisement;
    public static bool assistFirst;

    public static void SaveWhatGemsWereCollected(GameObject[] totalGems, bool[] collected)
    {

        // Only levels 7 to 22 save gems.
        if (levelID > 6 && levelID <= maxGameIndex)
        {
            for (int i = 0; i < totalGems.Length; i++)
            {
                // Only slots that are empty now and not recorded as collected before are saved.
                if (totalGems[i] == null && !collected[i] && levelID > 6)
                {

                    string gemKey = "_lvl" + levelID + "_num_" + i;

                    PlayerPrefsManager.GemsCollected(gemKey);
                    PlayerPrefsManager.SetGemTotal();

                }
            }
        }
    }

    public static void LoadWhatGemsWereCollected(GameObject[] totalGems, bool[] collected)
    {

        for (int i = 0; i < totalGems.Length; i++)
        {
            string gemKey = "_lvl" + levelID + "_num_" + i;

            // collected must be at least as long as totalGems.
            if (PlayerPrefsManager.GemsCollectedLoad(gemKey))
            {
                collected[i] = true;
                // The flag takes effect in GemProperties.Update, after its Start has found the
                // renderer.
                totalGems[i].GetComponent<GemProperties>().colorChange = true;
            }
        }
    }

    public static void ScoreFormula(GameObject[] totalGems, int[] times)
    {
        // Only game levels, past the tutorial scenes, are scored.
        if (IsGameLevel())
        {
            // Gem points are not added here, because each gem adds its value to score when picked
            // up.
            score += (TimeBonusCalculation(totalGems, times) + (deathsThisLevel * -500));
            // Example: 2 gems, a 500-tier time and 1 death give 200 + 600 - 500 = 300.
            levelScore = (100 * GetGems(totalGems) + TimeBonusCalculation(totalGems, times) + (deathsThisLevel * -500));
        }
    }

    /// <summary>
    /// times holds three ascending limits in seconds, compared with the level's whole time
    /// (minutes and seconds); each gem raises the bonus by 10 percent, so 500 with 3 gems
    /// becomes 650.
    /// </summary>
    public static int TimeBonusCalculation(GameObject[] totalGems, int[] times)
    {
        // Example: 1 minute and 15.5 seconds gives 75.5.
        float seconds = ScoreKeeper.minuteCount * 60 + secondCount;
        if (seconds <= times[0])
        {
            return Mathf.RoundToInt(500f * (1f + (0.1f * GetGems(totalGems))));
        }
        else if (seconds > times[0] && seconds <= times[1])
        {
            return Mathf.RoundToInt(250f * (1f + (0.1f * GetGems(totalGems))));
        }
        else if (seconds > times[1] && seconds <= times[2])
        {
            return Mathf.RoundToInt(100f * (1f + (0.1f * GetGems(totalGems))));
        }
        else
        {
            // Any time over times[2] earns no bonus.
            return 0;
        }
    }

    public static string StatsText(GameObject[] totalGems, int[] times)
    {
        int gems = GetGems(totalGems);

        // Builds five lines: previous points, gem count and its points, time bonus, death count
        // and its penalty, then the running score.
        return (previousLevelPoints + "\n" +
            "x" + gems + "   " + gems * 100 + "\n" +
            TimeBonusCalculation(totalGems, times) + "\n" +
            "x" + deathsThisLevel + "   " + deathsThisLevel * -500 + "\n" +
            score);
    }

    public static int GetGems(GameObject[] totalGems)
    {
        int gems = 0;
        
        for (int i = 0; i < totalGems.Length; i++)
        {
            // Unity reports a destroyed object as null, so every picked-up gem is counted.
            if (totalGems[i] == null)
            {
                gems++;
            }
        }
        return gems;
    }

    public static bool IsGameLevel()
    {
        // Build indexes 0 to 6 are not game levels.
        return (SceneManager.GetActiveScene().buildIndex > 6);
    }
}
