using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reads the saved gem total at start, fills the static charUnlock, turns earned portraits white
/// and writes "x of y" progress text. Character 0 is always unlocked, and characters 1, 2 and 3
/// unlock at 45, 95 and 135 gems.
/// </summary>
public class CharacterUnlockManager : MonoBehaviour {

    public Text p2, p3, p4;
    public Image[] charPort;
    /// <summary>
    /// Allocated anew in Start, so readers such as CharacterSelect see null until this Start has
    /// run.
    /// </summary>
    public static bool[] charUnlock;

    private int gemsForP2 = 45;
    private int gemsForP3 = 95;
    private int gemsForP4 = 135;
    private int gemsGathered;

    void Start()
    {
        charUnlock = new bool[4];
        gemsGathered = PlayerPrefsManager.GetGemTotal();
        UnlockCheck();
        LockTextUpdate();
    }

    void LockTextUpdate()
    {
        //0:1 -> x:y ~ x of y
        p2.text = gemsGathered + " of " + gemsForP2;
        p3.text = gemsGathered + " of " + gemsForP3;
        p4.text = gemsGathered + " of " + gemsForP4;
    }

    private void UnlockCheck()
    {
        charUnlock[0] = true;

        // Thresholds are checked independently; for example, 100 gems passes the first two.
        // charPort is offset by one, so charPort[0] belongs to character 1.
        if (gemsGathered >= gemsForP2)
        {
            charUnlock[1] = true;
            charPort[0].color = Color.white;
        }
        if (gemsGathered >= gemsForP3)
        {
            charUnlock[2] = true;
            charPort[1].color = Color.white;
        }
        if (gemsGathered >= gemsForP4)
        {
            charUnlock[3] = true;
            charPort[2].color = Color.white;
        }
    }

    private void DemoUnlock()
    {
        charUnlock[0] = true;
        charUnlock[2] = true;

        charPort[1].color = Color.white;
    }

}
