/*
 * Puts the player into the falling state and hides the grip gauge object when GaugeInactive runs;
 * the player is found once in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class GripGauge : MonoBehaviour
{
    PlayerController player;
    public GameObject gripGauge;

	// Use this for initialization
	void Start ()
    {
        player = FindObjectOfType<PlayerController>();
	}

    private void GaugeInactive()
    {
        player.StateToFalling();
        gripGauge.SetActive(false);
    }
}
