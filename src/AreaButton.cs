/*
 * Shows an area's collected gems and lock state on the level select screen, and opens that area's
 * level list when it is selected. A UI button calls AreaSelected to write the shared static
 * StaticAreaNumber. Every AreaButton polls that number in Update and, once per selection, calls
 * Triggered if the LevelSelectAnimator is idle and this area is unlocked. Triggered fills the
 * LevelDisplay with this area's levels, slides the panels left and resets the number to 0.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(LevelSelectAnimator))]
public class AreaButton : MonoBehaviour {

    private LevelSelectAnimator lvlSelAnim;

    /// <summary>
    /// Shared by every AreaButton; Triggered sets it back to 0, so a selection is acted on once.
    /// </summary>
    public static int StaticAreaNumber;
    [SerializeField] Text gemsCollectedText;
    [SerializeField] Text areaNameText;
    [SerializeField] string areaName;
    [SerializeField] int areaNumber;
    [SerializeField] int[] levelNumbers;
    [SerializeField] GameObject comp;
    [SerializeField] Image capsuleImage;
    [SerializeField] Sprite levelImages;

    /// <summary>
    /// Latches a match so Triggered runs at most once per selection; it clears when
    /// StaticAreaNumber moves to another value.
    /// </summary>
    private bool trigger;
    [SerializeField] bool tutorial;
    private bool isUnlocked = true;

    // Use this for initialization
    void Start () {
        lvlSelAnim = FindObjectOfType<LevelSelectAnimator>();

        if (!tutorial)
        {
            SetGems();
            ActiveArea();
            areaNameText.text = areaName;
        }
    }
	
	// Update is called once per frame
	void Update () {

        if (StaticAreaNumber == areaNumber && !trigger)
        {
            // When the animator is busy or the area is locked, trigger is still set below, so the
            // press is dropped rather than queued.
            if (!lvlSelAnim.coroutineRunning && isUnlocked)
            {
                Triggered();
            }
            trigger = true;
        }
        if (StaticAreaNumber != areaNumber && trigger)
        {
            trigger = false;
        }
        print(gameObject.name + " " + trigger);
    }

    void SetGems()
    {
        int gemTotal = 0;
        for (int i = 0; i < levelNumbers.Length; i++)
        {
            for (int j = 0; j < 10; j++)
            {
                // Ten gem slots per level; for example, level 7 slot 3 gives the key
                // "_lvl7_num_3".
                string gems = "_lvl" + levelNumbers[i] + "_num_" + j;
                if (gems != null && PlayerPrefsManager.GemsCollectedLoad(gems))
                {
                    gemTotal++;
                }
            }
        }
        gemsCollectedText.text = gemTotal + " of 40";
    }

    private void ActiveArea()
    {
        // Only the area's first level decides whether the whole area counts as unlocked.
        if (!PlayerPrefsManager.IsLevelUnlocked(levelNumbers[0]))
        {
            comp.SetActive(false);
            capsuleImage.color = Color.red;
            isUnlocked = false;
        }
    }

    public void Triggered()
    {
        LevelDisplay lvlDisplay = FindObjectOfType<LevelDisplay>();        

        lvlDisplay.SetLevelStage(levelNumbers, areaName, levelImages, tutorial);
        lvlSelAnim.AreaMoveControl(Vector3.left, lvlSelAnim.levels);
        StaticAreaNumber = 0;
    }

    public void AreaSelected(int number)
    {
        StaticAreaNumber = number;
    }
}
