using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Slides the areas and levels panels sideways together until the target panel sits at local x 0.
/// AreaMoveControl starts a coroutine that moves both panels 2000 units per second and snaps the
/// target to 0 when it overshoots. coroutineRunning stays true during the slide, so AreaButton and
/// BackButton ignore input until it ends.
/// </summary>
public class LevelSelectAnimator : MonoBehaviour {

    public bool coroutineRunning = false;
    public Transform areas;
    public Transform levels;

    public void BackButton()
    {
        LevelSelectAnimator animator = FindObjectOfType<LevelSelectAnimator>();
        LevelManager levelManager = FindObjectOfType<LevelManager>();
        if (!animator.coroutineRunning)
        {
            // The areas panel at x 0 means the area list is showing, so back leaves for the start
            // scene. The levels panel at x 0 means a level list is showing, so the panels slide
            // back right.
            if (animator.areas.transform.localPosition.x == 0)
            {
                levelManager.LoadLevel("01a Start");
            }
            if (animator.levels.transform.localPosition.x == 0)
            {
                animator.AreaMoveControl(Vector3.right, animator.areas);
            }
        }
    }

    public void AreaMoveControl(Vector3 direction, Transform type)
    {
        StartCoroutine(AreaMovement(direction, type));
    }

    IEnumerator AreaMovement(Vector3 direction, Transform type)
    {
        coroutineRunning = true;

        // The exact comparison only ends because an overshoot is snapped to exactly 0. That snap
        // happens only for left and right, so other directions keep moving.
        while (type.transform.localPosition.x != 0)
        {
            // Both panels move by the same amount to keep their spacing; at 60 frames per second
            // that is about 33 units per frame.
            levels.transform.localPosition = levels.transform.localPosition + direction * 2000 * Time.deltaTime;
            areas.transform.localPosition = areas.transform.localPosition + direction * 2000 * Time.deltaTime;
            if(direction == Vector3.left)
            {
                if (type.transform.localPosition.x < 0)
                {
                    // The snap also sets z to 0.
                    type.transform.localPosition = new Vector3(0, type.transform.localPosition.y, 0);
                }
            }
            if (direction == Vector3.right)
            {
                if (type.transform.localPosition.x > 0)
                {
                    type.transform.localPosition = new Vector3(0, type.transform.localPosition.y, 0);
                }
            }
            print("still going");
            yield return null;
        }
        

        coroutineRunning = false;
    }
}
