using UnityEngine;
using UnityEngine.UI;

public class SelfDestruct : MonoBehaviour
{
    OakfangAbility oak;
    // Use this for initialization
    void Start ()
    {
        oak = FindObjectOfType<OakfangAbility>();
        Invoke("DestroySelf", 6f);
	}
	
	// Update is called once per frame
	void Update ()
    {
  
    }

    void DestroySelf()
    {
        Destroy(gameObject);
        // Clears the flag so OakfangAbility can place another platform; the object is gone after 6
        // s.
        oak.platUp = false;
        print("plat is down");
    }
}
