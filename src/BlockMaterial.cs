using UnityEngine;

public class BlockMaterial : MonoBehaviour
{
   
    public bool checkIfWood; 
     private PlayerController playController;

    // Start is called before the first frame update
    void Start()
    {
       playController = FindObjectOfType<PlayerController>();
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    /// <summary>
    /// Every player contact sets the surface again, so the last block touched decides matWalk.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision) {
        if(collision.gameObject.tag == "Player"){ 
            UpdateMaterial(); 
        }
    }


    void UpdateMaterial(){

        if(checkIfWood){
            // Wood sets 1 and anything else sets 0.
            playController.matWalk = 1; 
        }

        else if(!checkIfWood){ 
            playController.matWalk = 0;  
        }

    }
}
