/*
 * Moves the camera to follow the player vertically, scrolls it upward on its own while the player
 * climbs, and slides it down after a win. Each frame, Update picks one mode from the shared
 * StateManager.playerState and from winState, which WinControls sets. Following re-centres the
 * camera only when the player leaves a band running from 3.5 units below the camera to 1 unit
 * above it. Once the player passes killBoxSpawn, the LoseBox that Start found and hid is shown,
 * and this happens only once.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{  
        
    public int killBoxSpawn;
    private bool kill;
    public int StageWidth; 
    private GameObject lose;
    private PlayerController player;
    private Vector3 offset;
    public float speed;
    public float winSpeed;
    public bool winState;
    // Start is called before the first frame update
    void Start()
    {
        SetUserInterfaceDistance();
        player = FindObjectOfType<PlayerController>();
        lose = GameObject.Find("LoseBox");
        lose.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if(!winState){
            if(StateManager.playerState != State.dead){
                CameraFollow();
            }
            if(StateManager.playerState == State.climbing){
                if(player.transform.position.y >= transform.position.y){
                   CameraClimbMovement();
                }
            }
        }
        else{
            // Win mode moves the camera down by winSpeed * 0.1 each frame until y is no longer
            // above 1, so the speed depends on the frame rate.
            if(transform.position.y > 1)
            {
                transform.position += Vector3.down * winSpeed * .1f; 
            }
        }
    }

    void CameraFollow()
    {
        // Example: with the camera at y=5 and the player at 6.4, the camera jumps to 5.4, which
        // keeps the player 1 unit above it; z = -StageWidth pulls the camera back on wider stages.
        if(player.transform.position.y >= transform.position.y + 1.0f)
        { 
            transform.position = new Vector3(0, player.transform.position.y - 1.0f, StageWidth * -1); 
           
        } 
        else if(player.transform.position.y <= transform.position.y - 3.5f){
            // The camera follows downward only while the player is below killBoxSpawn and kill is
            // not yet set.
            if(player.transform.position.y < killBoxSpawn && !kill)
            {
                transform.position = new Vector3(0, player.transform.position.y + 3.5f, StageWidth * -1); 
            }
        }
        
        // When the player rises above killBoxSpawn, the LoseBox is activated and kill latches
        // true, which also stops the camera from following downward for the rest of the scene.
        if(player.transform.position.y > killBoxSpawn && !kill)
        {
            lose.SetActive(true);
            kill = true; 
        }
    }
    void CameraClimbMovement(){
        transform.position = new Vector3(0, transform.position.y + speed, StageWidth * -1);
    }

    void SetUserInterfaceDistance(){
        if(StageWidth >= 10){ 
            // The division is integer. With StageWidth 14: 14/2 = 7, 7 - 5 = 2, so the result is
            // -4.5 - 2 = -6.5. StageWidth 11 gives 5 - 5 = 0, which leaves -4.5.
            GameMaster.uiLocation = -4.5f + (StageWidth / 2 - 5) * -1;
        }
        else{
            GameMaster.uiLocation = -4.3f;
        }
    }
}
