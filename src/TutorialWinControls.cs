/*
 * When the player stands inside this trigger, pauses the game, records setStage on the tracker and
 * spawns the tutorial canvas once. The win flag blocks repeats until MovePlayerStart moves the
 * player and camera to a new start and clears it.
 */
using UnityEngine;

public class TutorialWinControls : MonoBehaviour {

    TutorialTracker tracker;
    CameraControl cameraControl;

    bool win;
    public int setStage;

    public GameObject tutorialCanvas;

	// Use this for initialization
	void Start () {
        tracker = FindObjectOfType<TutorialTracker>();
        cameraControl = FindObjectOfType<CameraControl>();
	}
	
	// Update is called once per frame
	void Update () {

	}

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player" && StateManager.playerState == State.standing && !win)
        {
            win = true;
            GameMaster.gamePause = true;
            tracker.tutorialStage = setStage;
            Instantiate(tutorialCanvas, new Vector3(0, 0, 0), Quaternion.identity);
        }
    }

    public void MovePlayerStart(float xPos, float yPos)
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        player.transform.position = new Vector3(xPos,yPos,0);
        // The camera goes two units above the new player height with a fixed z of -9.
        cameraControl.transform.position = new Vector3(0, yPos + 2, -9);
        win = false;
    }
}
