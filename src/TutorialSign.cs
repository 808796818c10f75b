/*
 * Shows its hint number through SignDisplay the first time the player enters its trigger; later
 * entries do nothing.
 */
using UnityEngine;

public class TutorialSign : MonoBehaviour {

	private bool hasRead;
	public int hintNum;

	void Start () {
		hasRead = false;
	}

	void Update () {
		
	}

	public void OnTriggerEnter2D(Collider2D collision) {
		if (!hasRead) {
			if (collision.gameObject.tag == "Player"){
				SignDisplay.SetHintActive(hintNum);
				hasRead = true;
			}
		}
	}

}
