/*
 * Sets the tutorial tracker's stage back to resetToStage whenever an object tagged Player enters
 * this trigger; the tracker is found once in Start.
 */
using UnityEngine;

public class TutorialReset : MonoBehaviour {
    TutorialTracker tracker;
    public int resetToStage;

    private void Start()
    {
        tracker = FindObjectOfType<TutorialTracker>();
    }

    // Update is called once per frame
    void Update ()
    {
		
	}

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            tracker.tutorialStage = resetToStage;
        }
    }
}
