using UnityEngine;

public class cloudMove : MonoBehaviour
{

    private luftCloudManager manager;
    private float movement;
    // Start is called before the first frame update
    void Start()
    {
        manager = FindObjectOfType<luftCloudManager>();
    }

    // Update is called once per frame
    void Update()
    {
        // Recomputed every frame because the rise grows with time since the level loaded.
        GetCloudValue();
        transform.Translate(new Vector2(0, movement));
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.GetComponent<SpriteRenderer>() != null)
        {
            collision.gameObject.GetComponent<SpriteRenderer>().color = new Color32(238, 130, 238, 255); //Violet
        }
    }

    /// <summary>
    /// Example: risingSpeed 0.5, deltaTime 0.02, 20 s after load gives 0.5 * 0.02 * 2 = 0.02 units
    /// this frame.
    /// </summary>
    private void GetCloudValue()
    {
        // Do clamps to make sure variable stays within 0-1
        movement = Mathf.Clamp(Mathf.Clamp(manager.risingSpeed, 0.0f, 1.0f) * Time.deltaTime * (Time.timeSinceLevelLoad/10.0f),0.0f,1.0f);
    }


}
