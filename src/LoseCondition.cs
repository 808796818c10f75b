using UnityEngine;

public class LoseCondition : MonoBehaviour
{
    WorldController wc; 
    bool endGame; //dont repeat

    // Start is called before the first frame update
    void Start()
    {
        wc = FindObjectOfType<WorldController>();
    }

    /// <summary>
    /// A Stay trigger lets a player who stops grabbing inside the box still lose. endGame makes
    /// LoseState run only once.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other) {
        if(other.gameObject.tag == "Player"){ 
            if(!endGame && StateManager.playerState != State.grabbing){ 
            wc.LoseState();
            endGame = true;
            }
            
        }
    }
}
