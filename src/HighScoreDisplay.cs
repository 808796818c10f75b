using UnityEngine;
using UnityEngine.UI;


public class HighScoreDisplay : MonoBehaviour
{
    Text text;
    int highScore;

    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // Read every frame, so a new high score shows without a reload.
        highScore = PlayerPrefsManager.GetHighScore();
        text.text = highScore.ToString();
    }
}
