using UnityEngine;

public class luftCloudManager : MonoBehaviour
{
    public GameObject cloudTop;
    private PlayerController player; 
    public static bool CloudsActive;
    public float risingSpeed; 

    // Start is called before the first frame update
    void Start()
    {
        player = FindObjectOfType<PlayerController>();
        luftSpawn();  
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void luftSpawn(){ 
         // Spawns one cloud 1.5 below the player at x and z 0. A PlayerController must exist at
         // Start.
         Instantiate(cloudTop, new Vector3(0, player.transform.position.y - 1.5f, 0), Quaternion.identity); 
    }
}
