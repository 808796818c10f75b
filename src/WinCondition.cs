/*
 * Calls the world's win state once while the player stays in this trigger in the standing state;
 * endGame blocks repeat calls on later frames.
 */
using UnityEngine;

public class WinCondition : MonoBehaviour {

	private WorldController wc;

	private bool endGame;

	void Start () {
		wc = FindObjectOfType<WorldController> ();
	}

	void OnTriggerStay2D(Collider2D other) {
		if (other.gameObject.tag == "Player" && 
			StateManager.playerState == State.standing 
			&& endGame == false) 
		{
			wc.WinState ();
			endGame = true;
		}
	}
}
