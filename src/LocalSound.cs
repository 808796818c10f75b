using UnityEngine;
using UnityEngine.UI;

public class LocalSound
{
    //used to see what the audio level was before the player paused
    static public float currentVolume;
}
