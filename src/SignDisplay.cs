using UnityEngine;
using UnityEngine.UI;

public class SignDisplay : MonoBehaviour
{

    [TextArea]
    //this is the array of hints the player will have to read when they come across the sign
    [SerializeField] string[] hintText;
    /// <summary>
    /// These statics are shared by every sign, so one SetHintActive call wakes all signs.
    /// </summary>
    static int hintNumber = 0;
    static bool isSignActive;
    int hintEventNum;

    //this holds the text
    Text text;

    //this holds the background
    GameObject signHolder;

    // Use this for initialization
    void Start()
    {
        hintEventNum = hintNumber;
        text = GetComponentInChildren<Text>();
        signHolder = GameObject.Find("SignHolder");
    }

    // Update is called once per frame
    void Update()
    {
        SignChangeListener();
    }

    //this does a check for when the signs are supposed to change based whether
    //or not the text is being read by the player
    void SignChangeListener()
    {
        // The index changing is the trigger; setting the same number again shows nothing.
        if (hintEventNum != hintNumber)
        {
            SignChanges();
            // Zero fixed step also halts physics; 0.02 on close restores the default step.
            Time.timeScale = 0; Time.fixedDeltaTime = 0;
            GameMaster.gamePause = true;
            hintEventNum = hintNumber;
        }
        // Any sign instance may do the unpause, as isSignActive is shared.
        if (isSignActive == false && signHolder.activeSelf == true)
        {
            Time.timeScale = 1; Time.fixedDeltaTime = 0.02f;
            GameMaster.gamePause = false;
            signHolder.SetActive(false);
        }
    }

    //this activates the next sign text
    void SignChanges()
    {
        // The index must lie within this sign's hintText array, or an exception is thrown.
        text.text = hintText[hintNumber];
        signHolder.SetActive(true);
        isSignActive = true;
    }

    //button function in which it tells it what sign number to set it to
    public static void SetHintActive(int givenNum)
    {
        hintNumber = givenNum;
    }

    //button function in which we tell it to turn off the sign
    public void SetSignInactive()
    {
        isSignActive = false;
    }
}
