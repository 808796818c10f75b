using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads scenes by name or build index, always through SceneManager.
/// </summary>
public class LevelManager : MonoBehaviour {

	public void LoadLevel (string name) {
		SceneManager.LoadScene (name);
	}

	public void LoadLevel (int buildIndex) {
		SceneManager.LoadScene (buildIndex);
	}

	public void LoadNextLevel () {
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex + 1);
	}

	public void ReLoadLevel () {
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
	}

	public void LoadLatestLevel () {
		SceneManager.LoadScene (PlayerPrefsManager.GetLatestLevel ());
	}

	// A new game starts with the intro, whose PlayerScript goes on to the tutorial.
	public void LoadNewGame () {
		LoadLevel ("01b Intro");
	}
}
