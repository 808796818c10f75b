/*
 * Reports cheating once the tap count reaches ten; for example, 9 returns false and 10 returns
 * true.
 */
using UnityEngine;

public class CheatMode : MonoBehaviour {

    public static bool AreYouCheating(int cheatTap)
    {
        if (cheatTap >= 10)
            return true;

        return false;


    }

}
