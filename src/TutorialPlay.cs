using UnityEngine;

public class TutorialPlay : MonoBehaviour {

    // Use this for initialization
    void Start ()
    {
        // Restarts the tutorial sequence so the next TutorialControls shows walking tips without
        // fading.
        TutorialControls.spawned = 0;
    }
}
