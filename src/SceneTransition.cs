/*
 * Fades a black panel to transparent over fadeInTime seconds after the scene loads, then
 * deactivates its object.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneTransition : MonoBehaviour {

	public float fadeInTime;
	private Image fadePanel;
	private Color currentColor = Color.black;

	void Start () {
		fadePanel = GetComponent <Image> ();
	}

	void Update () {
		if (Time.timeSinceLevelLoad < fadeInTime) {
			// Each frame removes the fraction deltaTime/fadeInTime of alpha, so a 2-second fade at
			// 0.02-second frames drops alpha by 0.01 per frame.
			float alphaChange = Time.deltaTime / fadeInTime;
			currentColor.a -= alphaChange;
			fadePanel.color = currentColor;

		} else {
			
			gameObject.SetActive (false);
		
		}

	}
}
