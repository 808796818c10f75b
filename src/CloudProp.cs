/*
 * Slides a cloud along x at speed units per second and destroys it once x passes 15.
 */
using UnityEngine;

public class CloudProp : MonoBehaviour
{
    public float speed;

    // Update is called once per frame
    void Update()
    {
        transform.position += new Vector3(speed, 0, 0) * Time.deltaTime;

        if (transform.position.x > 15)
        {
            Destroy(this.gameObject);
        }
       
    }
}
