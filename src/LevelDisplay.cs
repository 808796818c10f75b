using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rebuilds the level list for one area. It removes the existing LevelButton children, then creates
/// one button per level number and labels them 1, 2, 3 in order. Outside the tutorial, buttons get
/// gem text and a red capsule when locked; tutorial buttons get captions by position.
/// </summary>
public class LevelDisplay : MonoBehaviour {

    [SerializeField] Text areaNameText;
    [SerializeField] GameObject lvlButton;

    public void SetLevelStage(int[] lvls, string areaName, Sprite lvlImage, bool tutorial)
    {
        areaNameText.text = areaName;
        // The old buttons are collected before any new ones are made, so only the previous list is
        // destroyed.
        LevelButton[] levelButtons = GetComponentsInChildren<LevelButton>();
        foreach (LevelButton child in levelButtons)
        {
            DestroyObject(child.gameObject);
        }

        int levelCounter = 0;
        for (int i = 0; i < lvls.Length; i++)
        {
            levelCounter++;
            GameObject button = Instantiate(lvlButton);
            // Passing false keeps the prefab's local layout instead of its world position.
            button.transform.SetParent(this.transform, false);

            LevelButton lvlBtn = button.GetComponent<LevelButton>();
            lvlBtn.lvlNumber = lvls[i];
            lvlBtn.lvlName.text = levelCounter.ToString();
            lvlBtn.lvlImage.sprite = lvlImage;
            if (!tutorial)
            {
                //red for locked levels
                if (!PlayerPrefsManager.IsLevelUnlocked(lvlBtn.lvlNumber))
                {
                    lvlBtn.lvlCapsuleImage.color = Color.red;
                }
                lvlBtn.SetGemsText();
            }
            else
            {
                lvlBtn.TutorialText(levelCounter);
            }
        }
    }

}
