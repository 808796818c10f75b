/*
 * Shows a tutorial panel with a video and a tip chosen by the static spawned counter, pausing the
 * world while it is up. The counter outlives each instance: the first panel appears at once, later
 * ones first fade a panel in over 1.5 seconds. EndAreaLoadNext resumes play, moves the player to a
 * new start for some counts, and destroys the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialControls : MonoBehaviour {

    WorldController worldController;
    TutorialWinControls twc;
    float spawnTime;
    float fadeTime;

    //if this is not the first time, it will fade in, otherwise it will just skip to GameArea();
    public static int spawned = 0;

    public Text title;
    public Text guideText;

    public Image fadePanel;

    public RawImage video;

    Color currentColor = new Color (1, 1, 1, 0);

	// Use this for initialization
	void Start ()
    {
        video.gameObject.SetActive(false);
        worldController = FindObjectOfType<WorldController>();
        twc = FindObjectOfType<TutorialWinControls>();

        if (spawned > 0)
        {
            FadeingIn();
        }
        else
        {
            GameArea();
        }
        // The immediate GameArea call sees the count before this increment, the delayed one after
        // it: the first panel reads 0, and a panel created at count 1 reads 2 when its text is
        // set.
        spawned++;
    }

    void FadeingIn()
    {
        fadeTime = 1.5f;
        fadePanel.color = new Color(1, 1, 1, 0);
        spawnTime = Time.time;

        Invoke("GameArea", fadeTime);
    }

    private void Update()
    {
        if (Time.time < spawnTime + fadeTime)
        {
            // Alpha rises by deltaTime over fadeTime each frame, summing to about 1 across 1.5
            // seconds; for a first panel spawnTime and fadeTime stay 0, so this never runs.
            float t = Time.deltaTime / fadeTime;
            currentColor.a += t;
            fadePanel.color = currentColor;
        }
    }

    void GameArea()
    {
        video.gameObject.SetActive(true);
        worldController.PauseGame();

        if (spawned == 0)
        {
            title.text = ("Walking Tips");
            guideText.text = "Tap beside the character to walk." + "\n" + "Tap further to walk farther.";
        }

        if (spawned == 2)
        {
            title.text = ("Climbing Tips");
            guideText.text = "Tap on the direction of a ledge to climb up it.";
        }
        
        if (spawned == 3)
        {
            title.text = ("Wall Jumping Tips");
            guideText.text = "Holding for longer will let you gain more jump power.";
        }
    }

    public void EndAreaLoadNext()
    {
        worldController.ResumeGame();
        // These are post-increment counts, matching the tip this panel showed.
        if (spawned == 2)
        {
            twc.MovePlayerStart(1, 7.2f);
        }
        else if (spawned == 3)
        {
            twc.MovePlayerStart(-.5f, 20f);
        }
        Destroy(gameObject);
    }
}
