using UnityEngine;
using UnityEngine.UI;

public class AssistMode : MonoBehaviour {

    [SerializeField] Toggle jumpGuide;
    [SerializeField] Toggle luftCloud;

    // Use this for initialization
    void Start () {
        //If jump guide on -> off button
        jumpGuide.isOn = 0 == PlayerPrefsManager.GetToggleJumpGuide(); //returns int from PlayerPrefs converts it to bool
        // Toggling here flips the saved value as well.
        if (!jumpGuide.isOn)
        {
            ToggleJumpGuideButton();
        }
        luftCloud.isOn = 0 == PlayerPrefsManager.GetToggleClouds(); //returns int from PlayerPrefs converts it to bool
        if (!luftCloud.isOn)
        {
            ToggleCloudsBtn();
        }
    }

    public void ToggleCloudsBtn()
    {
        PlayerPrefsManager.ToggleClouds();
    }

    public void ToggleJumpGuideButton()
    {
        PlayerPrefsManager.ToggleJumpGuide();
    }

    /// <summary>
    /// This sets only the toggles; the saved values change through the toggles' own callbacks.
    /// </summary>
    public void GuideCheckDefaults()
    {
        jumpGuide.isOn = false;
        luftCloud.isOn = true;
    }

}
