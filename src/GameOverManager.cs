/*
 * On start, plays a randomly chosen voice-over for the character stored by
 * PlayerPrefsManager.GetPlayer(). The voiceOvers array is split by index: 0–1 for player 0, 2 for
 * player 1, 3–4 for player 2 and 5–6 for player 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class GameOverManager : MonoBehaviour
{
    public AudioClip[] voiceOvers; 
    AudioSource audioSource; 
    
    
    // Start is called before the first frame update

    void Start()
    {
        int player = PlayerPrefsManager.GetPlayer();
        audioSource = GetComponent<AudioSource>();
        PlayWinSound(player);
    }

    public void PlayWinSound(int player){ 
       
        if(player == 0){ 
            // Random.Range with int arguments excludes the upper bound, so this picks 0 or 1. The
            // later branches pick from 3–4 and 5–6 in the same way.
            int random = Random.Range(0, 2);
            PlayAudio(voiceOvers[random]);
        }

        //fire 
        else if(player == 1 && voiceOvers.Length != 0){        
            PlayAudio(voiceOvers[2]); 
        }

        //stone 
        else if(player == 2 && voiceOvers.Length != 0){         
            int random = Random.Range(3, 5);
            PlayAudio(voiceOvers[random]); 
        }

        //air 
        else if(player == 3 && voiceOvers.Length != 0){         
            int random = Random.Range(5, 7);
            PlayAudio(voiceOvers[random]); 
        }
        
    }

     void PlayAudio(AudioClip thisSoundEffect)
    {
        audioSource.clip = thisSoundEffect; //reset clip
        audioSource.Play();          //plays set clip
    }
}
