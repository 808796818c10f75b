using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
    AnimationController animController; //animator for the player
    ClimbChecker climbChecker;

    Vector2 moveDirection = Vector2.zero; //movement direction from when the player starts charging to when the player is released
    bool isSliding; //check for when the player is on a wall and is falling without holding the screen
    bool isMouseDown; //checks for when the player is charging

    //this makes sure that the player is not able to stop the player from walking, into jumping even if UI is in the way
    bool walkingDistance;
    bool farWalkingDistance;
    bool jumpDelay;

    //increases jump power when holding on the wall
    bool climbPatch;

    public GameObject gripGuage;
    public GameObject LineOfSight;
    bool jumpStop;

    CapsuleCollider2D body;
    Grab grab;

    //this will increase the jump power of katrina
    float charPower;
    float charSpeed;

    //distance between the character and the UI
    //uiLocation is located within GameMaster.cs
    float uiBarDist;

    //this is a buffer
    float cameraDepth;

    //controls calls from VO manager
    VOSFXcontroller sound;

    //trajectory prediction
    TrajectoryPredictor tp;

    public Camera myCamera;
    public float jumpPower;
    public float moveSpeed;
    public float jumpTime;
    public Vector2 moveOffset;
    public Vector2 moveForce;
    public Vector2 rawPos;
    public int playerType;
    public Rigidbody2D rb;
    public bool guideToggle; //in fact, the line of sight tells you what happens when you jump
    public bool jumpBtn;
    public bool doubleJump;
    public bool ceilingPresent;
    public int matWalk;

    void Start ()
    {
        //Components
        animController = GetComponent<AnimationController>();
        sound = FindObjectOfType<VOSFXcontroller>();
        tp = GetComponent<TrajectoryPredictor>();

        //checks the PlayerPrefsManager as to where to set the player's status
        GetPlayerType();
        rb = GetComponent<Rigidbody2D>();
        body = GetComponent<CapsuleCollider2D>();
        climbChecker = FindObjectOfType<ClimbChecker>();

        //initial stats
        rb.freezeRotation = true;
        // Start falling so Step can move the player to standing on first ground contact.
        StateManager.playerState = State.falling; //the character is born falling WWWWWWWWWWWWWWHEEEEEEEEEEEEEEEEEEEEEE!!!!!!!!!!
        gripGuage.SetActive(false);
        // A stored value of 0 means the arc guide is on.
        if (PlayerPrefsManager.GetToggleJumpGuide() == 0)
        {
            guideToggle = true;
        }
        else
        {
            guideToggle = false;
        }


        grab = FindObjectOfType<Grab>();
        // Stage width is used as the z depth for ScreenToWorldPoint, so touches map onto that
        // plane.
        cameraDepth = FindObjectOfType<CameraControl>().StageWidth;

        //Player Type
        playerType = PlayerPrefsManager.GetPlayer();

        jumpStop = false;
        jumpBtn = false;
        ceilingPresent = false;
    }
	
	void Update ()
    {
		// While paused, no state logic runs, so touches are ignored entirely.
		if (GameMaster.gamePause == false)
        {
            StateCheck();
        }
    }

    void StateCheck()
    {
        switch (StateManager.playerState)
        {
            case State.standing:
                ChecksWhileStanding();
                break;

            case State.walking:
                //will keep the player's state in walking, unless the player is falling
                if (rb.velocity.y < -1.5)
                {
                    StateToHangtime();
                }
                break;

            case State.jumping:
                    ChecksWhileJumping();
                break;

            case State.grabbing:
                    ChecksWhileGrabbing();
                break;

            case State.ability:
                break;
        }
    }

    //This is where all the checks for when we are charging and jumping
    void ChecksWhileJumping()
    {
        //this is for when you are holding the screen, if you are holding the screen
        if (Input.GetMouseButton(0))
        {
            //this will get the mouse position where you are holding the screen
            CheckForTouchInputLocation();
        }

        //start of jump
        StartingMovement();
        //catches if you are still holding the screen and you did not touch the buttons at the bottom
        if (Input.GetMouseButtonUp(0) && rawPos.y > UserInterfaceDistance() && jumpStop == false)
        {
            FinishingMovement();
            StateToHangtime();
        }

        //checks too see if you have held the screen for too long, however, you are not trying to cancel the jump
        if (Time.time >= (jumpTime + 3) && jumpStop == false && moveOffset.x < .25f && moveOffset.x > -.25f && moveOffset.y < .25f && moveOffset.y > -.25f)
        {
            jumpStop = true;
            print(jumpStop);
        }
        if (jumpStop == true && Input.GetMouseButtonUp(0))
        {
            StateToStanding();
            jumpStop = false;
            jumpPower = 0;
            moveSpeed = 0;
        }
    }

    void ChecksWhileGrabbing()
    {
        //this is for when you are holding the screen, if you are holding the screen
        if (Input.GetMouseButton(0))
        {
            //this will get the mouse position where you are holding the screen
            CheckForTouchInputLocation();
        }

        // Both branches are true on the press frame, so this runs every held frame rather than
        // only on taps.
        if ((Input.GetMouseButton(0) && rawPos.y > UserInterfaceDistance()) || (Input.GetMouseButtonDown(0) && rawPos.y > UserInterfaceDistance()))
        {
            //tap to climb
            //if facing right
            if (transform.localScale.x < 0 && moveOffset.y >= .3f && moveOffset.x < 2 && moveOffset.x > 0 && moveOffset.y < 4 && climbChecker.climbLedge == true && StateManager.playerState == State.grabbing)
            {
                print(moveOffset);
                StateToClimbing();
            }

            //if facing left
            else if (transform.localScale.x > 0 && moveOffset.y >= .3f && moveOffset.x < 0 && moveOffset.x > -2 && moveOffset.y < 4 && climbChecker.climbLedge == true && StateManager.playerState == State.grabbing)
            {
                print(moveOffset);
                StateToClimbing();
            }

            //this is when the player taps directly below
            else if (moveOffset.x < .5f && moveOffset.x > -.5f && moveOffset.y < .3f && moveOffset.y > -4)
            {
                // One drop per touch: the held frames after the first wait for the one queued.
                if (IsInvoking("DropFromHolding") == false)
                {
                    Invoke("DropFromHolding", 0.25f);
                }
            }

            else
            {
                StateToJumping();
            }
        }
    }

    void ChecksWhileStanding()
    {
        //this is for when you are holding the screen, if you are holding the screen
        if (Input.GetMouseButton(0))
        {
            //this will get the mouse position where you are holding the screen
            CheckForTouchInputLocation();
        }

        //this is for whether or not you are charging to jump or a walk. if you are charging, then the walk function is called, which is also called when you release the screen
        if (Input.GetMouseButton(0) && rawPos.y > UserInterfaceDistance())
        {
            //called to check the distance before release
            CheckWalk();

            //if you are within the walking range, then a time delay is called
            if (walkingDistance == true || farWalkingDistance == true)
            {
                if (jumpDelay == false)
                {
                    Invoke("JumpDelayTrigger", 0.25f);
                    jumpDelay = true;
                }
            }

            //if you are not in the walking range, then you will start jumping
            else
            {
                StateToJumping();
            }
        }

        //walking
        if (Input.GetMouseButtonUp(0) && rawPos.y > UserInterfaceDistance())
        {
            //if you are in the walking range
            if (walkingDistance)
            {
                HowMove();
                sound.FootstepSound(true, matWalk); //the footsteps sound
                walkingDistance = false;
                animController.ShortWalkAnim();
                StateToWalking();
            }

            //if you are in the far walking range
            if (farWalkingDistance)
            {
                HowMove();
                sound.FootstepSound(false, matWalk); //the footsteps sound
                farWalkingDistance = false;
                animController.FarWalkAnim();
                StateToWalking();
            }
        }
    }

    //all the different states change here
    public void StateToStanding()
    {
        rb.velocity = new Vector2(0, 0);
        rb.gravityScale = 1f;
        grab.DisableCollision();
        animController.IdleAnim();

        // Only character 3 regains the double jump, refilled on landing and on grabbing.
        if (PlayerPrefsManager.GetPlayer() == 3)
        {
            doubleJump = true;
        }

        // The landing sound plays only when the player comes from jumping or none, not from
        // walking.
        if (StateManager.playerState == State.jumping || StateManager.playerState == State.none)
        {
            sound.LandingSound(matWalk);
        }
        StateManager.playerState = State.standing;
    }

    public void StateToWalking()
    {
        jumpDelay = false;
        // A walk always returns to standing 0.5 s later unless the state has changed meanwhile.
        Invoke("WalkToStand", 0.5f);
        StateManager.playerState = State.walking;
    }

    public void StateToHangtime()
    {
        animController.JumpAnim();

        //a short delay will happen where you will not be able to attach yourself to a ledge, to prevent bad feelings
        Invoke("EnableGrab", 0.3f);

        gripGuage.SetActive(false);
        rb.drag = 0;
        StateManager.playerState = State.hangtime;
    }

    public void StateToFalling()
    {
        animController.IdleAnim();
        grab.DisableCollision();
        gripGuage.SetActive(false);
        rb.drag = 0;
        StateManager.playerState = State.falling;
    }

    public void StateToGrabbing()
    {
        animController.IdleWallAnim();
        gripGuage.SetActive(true);
        // The high drag is what holds the player on the wall; every exit state resets it to 0.
        rb.drag = 900;
        grab.DisableCollision();

        if (PlayerPrefsManager.GetPlayer() == 3)
        {
            doubleJump = true;
        }
        StateManager.playerState = State.grabbing;
    }

    public void StateToJumping()
    {
        if (StateManager.playerState == State.standing)
            animController.JumpChargeAnim();

        else if (StateManager.playerState == State.grabbing)
            animController.WallJumpChargeAnim();
        // Start of the charge; StartingMovement measures hold time from this value.
        jumpTime = Time.time;
        StateManager.playerState = State.jumping;
    }

    public void StateToClimbing()
    {
        animController.ClimbAnim();
        // Gravity is off during the 1-second climb animation and restored in ClimbFormula.
        rb.gravityScale = 0f;
        rb.drag = 0;
        gripGuage.SetActive(false);
        rb.velocity = new Vector2(0, 0);
        sound.ClimbSound(playerType); // the climbing sound
        Invoke("ClimbFormula", 1f);
        StateManager.playerState = State.climbing;
    }

    public void StateToDead()
    {
        animController.deathAnim();
        // Shrinks and recenters the collider for the death pose.
        body.size = new Vector2(.7f, .7f);
        body.offset = new Vector2(0, 0);
        StateManager.playerState = State.dead;
    }

    public void StateToBonk()
    {
        rb.drag = 0;
        gripGuage.SetActive(false);
        animController.HeadBonkAnim();
        sound.HeadHitSound(playerType);
        // The head bonk always ends in falling after 0.8 s.
        Invoke("StateToFalling", 0.8f);

        StateManager.playerState = State.bonk;
    }

    public void StateToAbility()
    {
        StateManager.playerState = State.ability;
    }

    void WalkToStand()
    {
        if (StateManager.playerState == State.walking)
        {
            StateToStanding();
        }
    }

    void JumpDelayTrigger()
    {
        // Guards against a release, which clears jumpDelay via StateToWalking, having already
        // turned the press into a walk.
        if (jumpDelay)
        {
            //turns off the check for walking
            walkingDistance = false;
            farWalkingDistance = false;
            jumpDelay = false;

            if (StateManager.playerState == State.standing)
            {
                StateToJumping();
            }
        }
    }

    void DropFromHolding()
    {
        // Reads the button 0.25 s after the tap: released means drop, still held means jump.
        if (Input.GetMouseButton(0) == false)
        {
            StateToFalling();
        }
        else //time for a powerful jump
        {
            StateToJumping();
        }
    }

    //finds where the user's touch is actually located vs what it really is in the game world
    public Vector2 CalculateWorldPointOfMouseClick()
    {
        float mouseX = Input.mousePosition.x;
        float mouseY = Input.mousePosition.y;
        Vector3 screenPointPositionOfTouch = new Vector3(mouseX, mouseY, cameraDepth);

        //will return the actual world position of where the player is touching
        Vector2 touchPosition = myCamera.ScreenToWorldPoint(screenPointPositionOfTouch);
        return touchPosition;
    }

    //this is a combination of finding where the user's touch is and also where the distance is between the touch and the character
    void CheckForTouchInputLocation()
    {
        rawPos = CalculateWorldPointOfMouseClick();

        // The offset is from the player's pivot to the touch, in world units.
        moveOffset = new Vector2(rawPos.x - transform.position.x, rawPos.y - transform.position.y);
    }

    //this is so it checks for walking distance
    void CheckWalk()
    {
        //if you are within the walking coordinates
        if ((moveOffset.x < 2 && moveOffset.x > 0 && moveOffset.y < .75f && moveOffset.y > -1) 
            || (moveOffset.x > -2 && moveOffset.x < 0 && moveOffset.y < .75f && moveOffset.y > -1))
        {
            walkingDistance = true;
        }
        else
        {
            walkingDistance = false;
        }

        // Far walk runs from 2 to 4 units out; exactly 2 matches neither band, so that press
        // charges a jump.
        if ((moveOffset.x < 4 && moveOffset.x > 2 && moveOffset.y < .75f && moveOffset.y > -1)
            || (moveOffset.x > -4 && moveOffset.x < -2 && moveOffset.y < .75f && moveOffset.y > -1))
        {
            farWalkingDistance = true;
        }
        else
        {
            farWalkingDistance = false;
        }
    }

    //this sets the values of how high to jump, so after holding the screen, it'll set an amount on the way up
    void StartingMovement()
    {
        // Power is 35 per second of hold plus a 35 base; the cap check comes before the
        // assignment, so values can overshoot 60 once. At 0.5 s it is 52.5.
        if (jumpPower <= 60f)
        {
            jumpPower = 35f * ((Time.time - jumpTime) + 1);
        }

        // Speed is 30 per second of hold, floored at 20 below.
        if (moveSpeed <= 30f)
        {
            moveSpeed = 30f * (Time.time - jumpTime);
        }

        if (jumpPower <= 35)
        {
            jumpPower = 35;
        }
        if (moveSpeed <= 20)
        {
            moveSpeed = 20;
        }

        if (guideToggle == true)
        {
            GetForceFrom();
        }
    }
    
    void GetForceFrom()
    {
        Vector2 directionForce;
        //this transforms the given directions into physics, which affects the rigidbody accordingly over one second instead of 1000 seconds
        if (moveOffset.x <= 0)
        {
            // Both branches are the same, so the predicted force never depends on direction.
            directionForce = (MoveFormula(1) / rb.mass) * Time.fixedDeltaTime;
        }
        else
        {
            directionForce = (MoveFormula(1) / rb.mass) * Time.fixedDeltaTime;
        }

        //we had to recenter it some because we were predicting from a height that was off centered
        Vector3 predictionOffset = new Vector3(0, .1f, 0);

        //the depth of the prediction goes into the point that you are touching
        tp.Predict2D(transform.position + predictionOffset, directionForce, Physics2D.gravity, 0);
    }

    void FinishingMovement()
    {
        HowMove(); //gets the directions where the player needs to move
        jumpPower = 0;
        moveSpeed = 0;
        rb.drag = 0; //sets the drag back to zero so it's no longer stuck within the ground
        sound.JumpSound(playerType); //where the character jumps, so this can be activated
    }

    //this is what determines the movement direction then sends it to the rigidbody
    void HowMove()
    {
        moveOffset = new Vector2(rawPos.x - transform.position.x, rawPos.y - transform.position.y);

        //if you are going left
        if (moveOffset.x <= 0)
        {
            //what the rigidbody does here is stores a bunch of information, which, regularly, when you give it a number several times over a short period of time, just compounds it
            rb.AddForce(MoveFormula(1), ForceMode2D.Force);
            // Scale sign records facing: positive 0.6 is left, negative is right.
            transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        }
        else
        {
            //disclaimer: this also works the rigidbody by itself, no need for anything else
            rb.AddForce(MoveFormula(-1), ForceMode2D.Force);
            transform.localScale = new Vector3(-0.6f, 0.6f, 0.6f);
        }
    }
    
    //this method has two uses, you can send in +1 or -1, 
    //you can use this for 1 of 2 things
    public Vector2 MoveFormula(int dir)
    {
        // Walks push a fixed 102 or 154 sideways with no lift; the -dir sign is the one that ends
        // up moving right.
        if (walkingDistance)
        {
            moveForce = new Vector2(102f * -dir, 0);
            return moveForce;
        }
        else if (farWalkingDistance)
        {
            moveForce = new Vector2(154f * -dir, 0);
            return moveForce;
        }
        else if (walkingDistance == false && farWalkingDistance == false && jumpStop == false)
        {
            // Horizontal jump force grows with touch distance; an offset of 3 with speed 30 and
            // charSpeed 2 gives 180, clamped to 175.
            moveDirection.x = moveOffset.x * (moveSpeed * charSpeed);
            moveDirection.y = jumpPower * charPower;
            // Vertical force is power times charPower, for example 60 times 5 gives 300.
            moveForce = new Vector2(Mathf.Clamp(moveDirection.x, -175f, 175f), moveDirection.y);
            return moveForce;
        }
        else
        {
            moveForce = new Vector2(0, 0);
            return moveForce;
        }

    }


    //this will say the player has entered the climb state, which checks you when you are below or above the ledge
    //this will then switch player's position to be on the ledge
    //the player will also be checked for in the middle of the climb, animation-wise and then will switch to standing state
    public void ClimbFormula()
    {
        animController.ClimbComplete();

        // Snaps up by 0.95 and 0.587 forward only when the last touch lies on the facing side.
        if (transform.localScale.x < 0)
        {
            if (rawPos.x > transform.position.x)
            {
                transform.position = new Vector2(transform.position.x + .587f, transform.position.y + .95f);
            }
        }

        else if (transform.localScale.x > 0)
        {
            if (rawPos.x < transform.position.x)
            {
                transform.position = new Vector2(transform.position.x - .587f, transform.position.y + .95f);
            }
        }
        rb.gravityScale = 1f;
        StateToStanding();
        sound.LandingSound(matWalk); //the landing sound
    }
    public void DoubleJump()
    {
        if (doubleJump == true && jumpBtn == true && StateManager.playerState == State.hangtime)
        {
            print("doubled up");
            //sometimes the player's speed will be too high, this works as a safety measure
            rb.drag = 1;
            // The 0.01 s delay lets the drag of 1 bleed off speed before the impulse is added.
            Invoke("DoubleJumpAlg", 0.01f);

            animController.AttackAnim();
        }
    }

    public void DoubleJumpAlg()
    {
        // Direction follows current horizontal velocity; zero or leftward velocity jumps left.
        if (rb.velocity.x > 0 && StateManager.playerState == State.hangtime)
        {
            StateToAbility();
            print("right");
            rb.drag = 0;
            //we are using an arbitrary number as a facing method
            moveForce = new Vector2(30f, 350f);
            rb.AddForce(moveForce, ForceMode2D.Force);
            jumpBtn = false;
            doubleJump = false;
            Invoke("StateToHangtime", 0.25f);
        }
        else
        {
            StateToAbility();
            print("left");
            rb.drag = 0;
            moveForce = new Vector2(-30f, 350f);
            rb.AddForce(moveForce, ForceMode2D.Force);
            jumpBtn = false;
            doubleJump = false;
            Invoke("StateToHangtime", 0.25f);
        }
    }

    //this is a much simpler and effective way to get the player a double jump
    //this is for tablets
    public void TapDoubleJump()
    {
        if (doubleJump && StateManager.playerState == State.hangtime && Input.GetMouseButtonUp(0))
        {
            CheckForTouchInputLocation();
            // The tap must fall within 4 units of the player on both axes.
            if(moveOffset.x > -4 && moveOffset.x < 4 && moveOffset.y > -4 && moveOffset.y < 4)
            {
                DoubleJump();
            }
        }
    }

    public void EnableGrab()
    {
        // Skipped if the player has already left hangtime during the 0.3 s wait.
        if(StateManager.playerState == State.hangtime)
        {
            grab.EnableCollision();
        }
    }

    public void FallDeath()
    {
        body.isTrigger = true;
        sound.DeadSound(playerType); //the death sound
    }

    void GetPlayerType()
    {
        PlayerScript cutScene = FindObjectOfType<PlayerScript>();

        //if you are in a cutscene you will never get into the other loops
        if (cutScene)
        {
            print("You are in a cutscene");
            return;
        }

        //if you are Katrina
        if (PlayerPrefsManager.GetPlayer() == 0)
        {
            print("You are Katrina");
            charPower = 5f;
            charSpeed = 2f;
            animController.PlayerSelectAnim(0);
        }

        //if you are Oakfang
        if (PlayerPrefsManager.GetPlayer() == 1)
        {
            print("You are Oakfang");
            charPower = 4f;
            charSpeed = 1.7f;
            animController.PlayerSelectAnim(1);
        }

        //if you are the Pirate
        if (PlayerPrefsManager.GetPlayer() == 2)
        {
            print("You are Pirate");
            charPower = 4.25f;
            charSpeed = 1.8f;
            animController.PlayerSelectAnim(2);
        }

        //if you are the Ranger
        if (PlayerPrefsManager.GetPlayer() == 3)
        {
            print("You are Ranger");
            charPower = 4.5f;
            charSpeed = 1.9f;
            animController.PlayerSelectAnim(3);
        }
    }

    float UserInterfaceDistance ()
    {
        // The UI bar height is relative to the camera, so the cutoff follows the camera
        // vertically.
        return (GameMaster.uiLocation + myCamera.transform.position.y);
    }

    public void VictorySound()
    {
        sound.PlayWinSound(playerType);
    }
}
