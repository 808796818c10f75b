/*
 * Sets this object's audio source volume from the saved master volume when the scene starts.
 */
using UnityEngine;

public class SplashVolume : MonoBehaviour {

	private AudioSource audioSource;

	void Start () {
		audioSource = GetComponent<AudioSource> ();
		audioSource.volume = PlayerPrefsManager.GetMasterVolume ();
	}
	
	void Update () {
		
	}
}
