using UnityEngine;

public class CreditsScroll : MonoBehaviour {

    [SerializeField] float speed = 100f;

	// Use this for initialization
	void Start () {
        // Unpauses and resets time so the credits scroll even after a paused game.
        GameMaster.gamePause = false;
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02F;
    }
	
	// Update is called once per frame
	void Update () {
        transform.localPosition += Vector3.up * speed * Time.deltaTime;
    }

    

}
