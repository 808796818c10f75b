/*
 * Holds a public tutorial stage counter that starts at zero.
 */
using UnityEngine;

public class TutorialTracker : MonoBehaviour {

	public int tutorialStage;

	void Start () {
		tutorialStage = 0;
	}
	
	void Update () {
		
	}
}
