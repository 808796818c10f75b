/*
 * Shows one level-select area panel at a time and fills its level labels with gem counts and
 * scores. Start opens the tutorial area, while AreaButtonPress only records the chosen state and
 * raises a flag. The next Update then rebuilds the display. Non-tutorial states set levelsInArea
 * before LevelTextDisplay reads it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelDisplayController : MonoBehaviour {
	public GameObject[] AreaArray;
	public Text[] lvlText;
	private MenuState menu;
	private bool buttonPressed;
	private int[] levelsInArea;
	// Use this for initialization
	void Start () {
			menu = MenuState.Tutorial;
			AreaActiveCheck ();
	}
	
	// Update is called once per frame
	void Update () {
		if(buttonPressed)
			AreaActiveCheck ();
	}

	void AreaActiveCheck () {
		SetAreasInactive ();
		switch (menu) {
		case MenuState.Tutorial:
			// The tutorial case only turns on its panel; the level labels are not rewritten.
			AreaArray [0].gameObject.SetActive (true);
			break;
		case MenuState.Underground:
			AreaArray [1].gameObject.SetActive (true);
			levelsInArea = new int[] {7, 8, 9, 10};
			LevelTextDisplay ();
			break;
		case MenuState.Forest:
			AreaArray [2].gameObject.SetActive (true);
			levelsInArea = new int[] {11, 12, 13, 14};
			LevelTextDisplay ();
			break;
		case MenuState.Sky:
			AreaArray [3].gameObject.SetActive (true);
			levelsInArea = new int[] {15, 16, 17, 18};
			LevelTextDisplay ();
			break;
		case MenuState.Space:
			AreaArray [4].gameObject.SetActive (true);
			levelsInArea = new int[] {19, 20, 21, 22};
			LevelTextDisplay ();
			break;
		default:
			print ("out of state");
			return;
		}
		// The default case returns before this, so an unknown state leaves the flag set and
		// retries every frame.
		buttonPressed = false;
	}

	void SetAreasInactive () {
		foreach (GameObject area in AreaArray) {
			area.gameObject.SetActive (false);
		}
	}

	public void AreaButtonPress (MenuState state) {
		menu = state;
		buttonPressed = true;
	}

	/// <summary>
	/// Checks which area is open, and how many gems have been collected in those
	/// levels, then displays it on the menu.
	/// </summary>
	void LevelTextDisplay () {
		for (int i = 0; i < lvlText.Length; i++) {
			int gemCounter = 0;
			for (int x = 0; x < 10; x++) {
				// For example, gem 3 of level 11 gives the key "_lvl11_num_3".
				string gemString = "_lvl" + levelsInArea [i] + "_num_" + x;
				if (gemString != null && PlayerPrefsManager.GemsCollectedLoad (gemString)) {
					gemCounter++;
				}
			}
			int score = PlayerPrefsManager.GetLevelScore (levelsInArea [i]);
			// For example, 7 gems and a score of 250 give "7 of 10  250".
			lvlText [i].text = gemCounter + " of 10  " + score;
		}
	}

}
