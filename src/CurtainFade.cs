using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades a black Image from transparent to opaque over endSceneTime seconds once endScene is set.
/// </summary>
public class CurtainFade : MonoBehaviour
{
    public bool endScene;
    float endSceneTime;
    Image fadePanel;

    Color currentColor;

    // Start is called before the first frame update
    void Start()
    {
        fadePanel = GetComponent<Image>();

        endSceneTime = 2f;
        currentColor = new Color(0, 0, 0, 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (endScene)
        {
            FadeIn();
        }
    }


    void FadeIn()
    {
        if (currentColor.a < 1.0f)
        {
            // Alpha steps by deltaTime / 2, so full black takes about two seconds; the last step
            // may overshoot 1.
            float alphaIncrease = Time.deltaTime / endSceneTime;
            currentColor.a += alphaIncrease;
            fadePanel.color = currentColor;
        }
    }
}
