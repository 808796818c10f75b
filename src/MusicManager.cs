using UnityEngine;

/// <summary>
/// Plays the music through this object's AudioSource at the saved master volume.
/// </summary>
public class MusicManager : MonoBehaviour {

	private AudioSource audioSource;

	void Start () {
		audioSource = GetComponent<AudioSource> ();
		audioSource.volume = PlayerPrefsManager.GetMasterVolume ();
	}

	public void ChangeVolume (float volume) {
		audioSource.volume = volume;
	}
}
