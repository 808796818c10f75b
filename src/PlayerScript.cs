/*
 * On any collision, switches the animator to state 1, tells the scene's CurtainFade to end the
 * scene and loads the tutorial scene three seconds later.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {

	private LevelManager levelManager;
	private Animator anim;

	void Start () {
		levelManager = FindObjectOfType<LevelManager> ();
		anim = GetComponent<Animator> ();
		anim.SetInteger ("sceneInt", 0);
	}

	void Update () {
		
	}

	void OnCollisionEnter2D (Collision2D collision)  {
		anim.SetInteger ("sceneInt", 1);
		EndScene ();
		Invoke ("LoadNext", 3f);
	}

	void LoadNext() {
		levelManager.LoadLevel ("02a Tutorial");
	}

	void EndScene () {
		CurtainFade curtainfade = FindObjectOfType<CurtainFade> ();
		curtainfade.endScene = true;
	}

}
