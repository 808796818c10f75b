// Stand-in for the trajectory prediction asset that the game's PlayerController uses, written for
// this project: it steps a launch under gravity and drag and lays the path on the LineRenderer.
using UnityEngine;

public class TrajectoryPredictor : MonoBehaviour
{
    public int pointCount = 30;

    /// <summary>
    /// Steps the start velocity under gravity and linear drag at the fixed time step and sets each
    /// point on this object's LineRenderer: the jump guide the player sees.
    /// </summary>
    public void Predict2D(Vector3 startPos, Vector2 velocity, Vector2 gravity, float linearDrag)
    {
        LineRenderer line = GetComponent<LineRenderer>();
        float step = Time.fixedDeltaTime;
        Vector3 point = startPos;
        line.positionCount = pointCount;
        for (int i = 0; i < pointCount; i++)
        {
            line.SetPosition(i, point);
            velocity = (velocity + gravity * step) * (1 - linearDrag * step);
            point += (Vector3)(velocity * step);
        }
    }
}
