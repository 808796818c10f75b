/*
 * Holds the player's current state in a static field that other scripts share.
 */
using UnityEngine;

public class StateManager : MonoBehaviour {

	public static State playerState;
}
