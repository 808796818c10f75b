/*
 * Places either the new game or the continue button under this object at start, choosing new game
 * while the latest saved level is below 6. The clone's local position and scale are reset so it
 * sits at the holder's origin.
 */
using UnityEngine;

public class ButtonHolder : MonoBehaviour {

    [SerializeField] GameObject newGame;
    [SerializeField] GameObject continueGame;

	// Use this for initialization
	void Start () {
        GameObject button;
        if(PlayerPrefsManager.GetLatestLevel() < 6)
        {
            button = Instantiate(newGame);
        }
        else
        {
            button = Instantiate(continueGame);
        }
        
        button.transform.SetParent(transform);
        button.transform.localPosition = Vector3.zero;
        button.transform.localScale = Vector3.one;
    }

    // Update is called once per frame
    void Update () {
		
	}
}
