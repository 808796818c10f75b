/*
 * Drives the character select screen. Buttons call CharacterSelection to store a choice in the
 * static charSelected, and Update notices the change and redraws the portrait, name, ability text
 * and jump bars. Only a character marked in CharacterUnlockManager.charUnlock becomes activeChar,
 * so picking a locked one keeps the previous choice. The exit and continue methods save activeChar
 * to PlayerPrefs before loading the next scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CharacterSelect : MonoBehaviour {

    public Image[] jumpPower;
    public Image charPortrait;
    public Text charName;
    public Text charStats;
    public Sprite[] portraitSprite;

    /// <summary>
    /// Starts at 5, which no character uses, so the first Update always differs from charSelected
    /// and draws the saved character.
    /// </summary>
    private int currentChar = 5;

    private static int charSelected;
    private static int activeChar;
    LevelManager levelManager;
        
    void Start()
    {
        levelManager = FindObjectOfType<LevelManager>();

        charSelected = PlayerPrefsManager.GetPlayer();
        activeChar = charSelected;
    }

    void Update()
    {
        if (currentChar != charSelected)
        {
            NewPlayerSelected();
            currentChar = charSelected;
        }
    }

    private void NewPlayerSelected()
    {
        // charSelected must be 0 to 3, because charUnlock has four entries and is filled by
        // CharacterUnlockManager.Start.
        bool charIsUnlocked = CharacterUnlockManager.charUnlock[charSelected];
        if (charIsUnlocked)
        {
            charPortrait.sprite = portraitSprite[charSelected];
            TextName(charSelected);
            JumpPowerChange(charSelected);
            activeChar = charSelected;
        }
    }

    private void JumpPowerChange(int charNum)
    {
        int numOfPower;
        int counter = 0;

        // For example, charNum 2 gives numOfPower 3, so the first three jump images turn white; an
        // unknown number lights one bar.
        switch (charNum)
        {
            case 0://Katrina
                numOfPower = 5;
                break;
            case 1://Oakfang
                numOfPower = 2;
                break;
            case 2://Salazar
                numOfPower = 3;
                break;
            case 3://Tiger
                numOfPower = 4;
                break;
            default:
                numOfPower = 1;
                print("Character Does not Exist");
                break;
        }

        //reset back to gray
        foreach (Image jump in jumpPower)
        {
            jump.color = Color.gray;
        }

        //set the amount desired to white
        foreach (Image jump in jumpPower)
        {
            // If jumpPower holds fewer images than numOfPower, every image is lit.
            if (counter < numOfPower)
            {
                jump.color = Color.white;
                counter++;
            }
        }
    }

    /// <summary>
    /// Only records the choice; the screen is redrawn on the next Update.
    /// </summary>
    public void CharacterSelection(int charNum)
    {
        print("button Clicked");
        charSelected = charNum;
    }

    private void TextName(int charNum)
    {

        switch (charNum)
        {
            case 0://Katrina
                charName.text = "Katrina";
                charStats.text = "Jump: \nAbility: None";
                break;
            case 1://Oakfang
                charName.text = "Oakfang";
                charStats.text = "Jump: \nAbility: Create platform \nTap the lightning button and then onscreen to make a platform";
                break;
            case 2://Salazar
                charName.text = "Salazar";
                charStats.text = "Jump: \nAbility: Attack \nTap the lightning button to attack and kill enemies";
                break;
            case 3://Tiger
                charName.text = "Masked Tiger";
                charStats.text = "Jump: \nAbility: Double Jump \nTap near yourself in midair or the lightning button to jump again";
                break;
            default:
                print("Character Does not Exist");
                break;
        }
    }

    public void ExitAndSelectCharacter(string level)
    {
        // Saved before loading so the next scene reads the chosen character from PlayerPrefs.
        PlayerPrefsManager.SetPlayer(activeChar);
        levelManager = FindObjectOfType<LevelManager>();
        levelManager.LoadLevel(level);
    }

    public void ContinueAndSelectCharacter()
    {
        PlayerPrefsManager.SetPlayer(activeChar);
        levelManager = FindObjectOfType<LevelManager>();
        levelManager.LoadLatestLevel();
    }
}
