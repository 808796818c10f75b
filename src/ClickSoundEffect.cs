/*
 * Plays a button click at the saved SFX volume held in LocalSound.currentVolume. It uses either
 * this object's own AudioSource or the AudioSource of whichever ClickSoundEffect FindObjectOfType
 * returns.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
 
public class ClickSoundEffect : MonoBehaviour  
{
    AudioSource audioSource;
 
    // Use this for initialization
    void Start () {
       audioSource = GetComponent<AudioSource>();
    }
	
    // Use this for playing the audio clip on touch
    public void PlayButtonClick(){
        print("played");
         audioSource.volume = LocalSound.currentVolume;
         audioSource.Play();
    }	

    public void FindAndPlayButtonClick(){
        ClickSoundEffect clickSound = FindObjectOfType<ClickSoundEffect>();

        // The clip is skipped when that instance has no AudioSource assigned yet, for example
        // before its Start has run.
        if(clickSound.audioSource){ 
            clickSound.audioSource.volume = LocalSound.currentVolume;
            clickSound.audioSource.Play();
        }

    }
}
