using UnityEngine;

public class KatTailAnim : MonoBehaviour
{
    Animator anim;
    GameObject pelvis;

    void Start()
    {
        anim = GetComponent<Animator>();
        // Throws in Start if no object carries the KatPelvis tag.
        pelvis = GameObject.FindGameObjectWithTag("KatPelvis"); //finds the tag that holds the bone that I need

        //the following sets the tail to the pelvis of the character
        transform.parent = pelvis.transform;
        transform.position = transform.parent.position;
    }

    void Update()
    {
        // The dead flag is only ever set true here, never cleared, so death is one-way for the
        // tail.
        if (StateManager.playerState == State.jumping)
        {
            anim.SetBool("jumping", true);
        }
        else if (StateManager.playerState == State.dead)
        {
            anim.SetBool("dead", true);
        }
        else
        {
            anim.SetBool("jumping", false);
        }
    }
}
