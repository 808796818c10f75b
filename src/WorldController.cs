using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


/// <summary>
/// Per-level setup and flow: gem state, score, unlock, trackers, camera bounds, pause, win and
/// lose.
/// </summary>
public class WorldController : MonoBehaviour {

	private LevelManager levelManager;
	private PlayerController Player;
	private PersistantCanvas UserInterface;
	private GameObject TrackerParent;
	private AnimationController animController;
	private PersistantCanvas persCanvas;



	public GameObject[] gem;
	private bool[] collectedBefore;
	public GameObject FootTracker;
	public GameObject HandTracker;
	public GameObject HeadTracker;
	public GameObject ClimbTracker;
	public GameObject userInterface;
	public GameObject KatTail;
	public GameObject winCanvas;
	public GameObject swordSwing;
	public GameObject CeilingTracker;
	public bool BtnPress;

	public bool tutorial=false;

	private float xmin;
	private float xmax;
	public float padding = 0.7f;
	private bool winPan = false;

	public int[] courseTimes;
	public int gemValue;

	//Cosmo Pirate
	[SerializeField]
	public GameObject luftCloudManager;
	public bool spawnLuftManager = false;

	[SerializeField]
	private int assistTimer;

	// Use this for initialization
	void Start () {

		GameMaster.gamePause = false;

		GameMaster.levelScore = 0;

		GetNeededObjects ();

		// Sized to the gem array so each gem has a saved-collected flag at the same index.
		collectedBefore = new bool[gem.Length];
		// levelID must be set before gems load and before WinState saves the score under it.
		GameMaster.levelID = SceneManager.GetActiveScene ().buildIndex;
		GameMaster.LoadWhatGemsWereCollected (gem, collectedBefore);

		//Reset Score Text ()
		ScoreKeeper.ScoreTextReset();

		//SFX Settings
		LocalSound.currentVolume = PlayerPrefsManager.GetSFXVolume ();

		//Level is Unlocked
		PlayerPrefsManager.UnlockedLevel (SceneManager.GetActiveScene ().buildIndex);

		//Ability Reset
		AbilityReset ();

		//Setup Max and Min values for Camera Movement
		WorldConstraints ();

		TrackerSpawner ();

		CharacterCheck ();

		LuftCloudCheck ();



		// Creates the interface only if no PersistantCanvas was found in GetNeededObjects, so a
		// surviving canvas is not duplicated.
		if (!UserInterface) {
			Instantiate (userInterface, new Vector3 (0, 0, -5), Quaternion.identity);
		}

		//Fail safe for in case you pause and end the level not unpausing
		Time.timeScale = 1;
		//Set the FPS here, but gravity issue in specific resolutions due to lack of physics access
		Time.fixedDeltaTime = 0.02f;

	//----------------------------
	//		Added for Spacemen
	//----------------------------
		animController.StopEverything = false;

		if (!GameMaster.assistAdvisement) {
			// Shows the assist prompt once after assistTimer seconds unless it was already shown.
			Invoke ("AssistAdvisor", assistTimer);
		}

		// DelayedStart runs one second in, after the persistent canvas is available.
		Invoke ("DelayedStart", 1f);
	}

	void DelayedStart ()
	{
		PersistantCanvas persCan = FindObjectOfType <PersistantCanvas> ();
		// With fewer than 2 lives the prompt is shown now; CancelInvoke drops the pending timed
		// call so it isn't shown twice.
		if (persCan.livesLeft < 2 && GameMaster.assistAdvisement == false)
		{
			CancelInvoke ();
			AssistAdvisor ();
		}
	}

	void GetNeededObjects()
	{
		levelManager = FindObjectOfType <LevelManager> ();
		Player = FindObjectOfType<PlayerController> ();
		animController = FindObjectOfType<AnimationController> ();
		UserInterface = FindObjectOfType<PersistantCanvas>();
	}

	// Update is called once per frame
	void Update () {

		//Camera
		SetScreenConstraints ();

		//Score Resets to zero
		if (GameMaster.score < 0) {
			GameMaster.score = 0;
		}

		GameMaster.secondCount += Time.deltaTime;
	} 

	//World X Constraints
	void WorldConstraints ()
	{
		//how far the player is from the camera
		float distance = Player.transform.position.z - Camera.main.transform.position.z;
		// Viewport x 0 and 1 at the player's depth give the visible left and right world edges;
		// padding pulls both inward.
		Vector3 leftMost = Camera.main.ViewportToWorldPoint (new Vector3(0,0,distance));
		Vector3 rightMost = Camera.main.ViewportToWorldPoint(new Vector3(1,0,distance));
		xmin = leftMost.x + padding;
		xmax = rightMost.x - padding;
	}

	//Constrains the X axis to keep static in level
	void SetScreenConstraints ()
	{
		// Keeps this object's x within the visible bounds computed at start; later camera changes
		// are not picked up.
		float newX = Mathf.Clamp (Player.transform.position.x, xmin, xmax);
		transform.position = new Vector3 (newX, transform.position.y, transform.position.z);
	}

	//This method is used to help the footsteps as there are multiple surfaces they can be on
	void TrackerSpawner ()
	{
		//When The trackers were spawning initially, it was spawning them under no object (trackers in the world with no parent). In order
		//to streamline and make sure that the developers were aware that there was something special and unique with these objects,
		//I made a check that would default to 0,0,0 unless there's already an empty parent called "Trackers." This way the development
		//team knows where all these objects are at all times. The code below could be better, but this works. Again, the better solution
		//would be to have that parent object in every level and constantly use that, but this satisfies the criteria. 

		//check for parent named Trackers. If not, create one
		TrackerParent = GameObject.Find ("Trackers");
		// Reuses an existing "Trackers" object as parent, so all spawned trackers are grouped
		// under one object.
		if (!TrackerParent) {
			TrackerParent = new GameObject ("Trackers");
		}

		//Spawn FootTracker 
		GameObject tempFoot = Instantiate (FootTracker, new Vector3 (-10, 0, 0), Quaternion.identity);
		tempFoot.transform.parent = TrackerParent.transform;

		//Spawn HandTracker for Pirate Sword Interactions
		GameObject tempHand = Instantiate (HandTracker, new Vector3 (-10, 0, 0), Quaternion.identity);
		tempHand.transform.parent = TrackerParent.transform;

		//Spawn Head Tracker for Space Cat Head
		GameObject tempHead = Instantiate (HeadTracker, new Vector3 (-10, 0,0), Quaternion.identity);
		tempHead.transform.parent = TrackerParent.transform;

		//Spawn Climb Tracker for Chameleon girl 
		GameObject tempClimb = Instantiate (ClimbTracker, new Vector3 (-10, 0, 0), Quaternion.identity);
		tempClimb.transform.parent = TrackerParent.transform;

		//Spawn Ceiling Tracker for All Players
		GameObject tempCeiling = Instantiate (CeilingTracker, new Vector3 (-10, 0, 0), Quaternion.identity);
		tempCeiling.transform.parent = TrackerParent.transform;
	}

	//Win Object Call
	public void WinState()
	{
		Player.VictorySound ();


		// Pausing before scoring stops further input while the win panel shows.
		GameMaster.gamePause = true;

		GameMaster.SaveWhatGemsWereCollected (gem, collectedBefore);

		GameMaster.ScoreFormula (gem, courseTimes);

		// Only a better score than the stored one for this level is saved.
		if (GameMaster.levelScore > PlayerPrefsManager.GetLevelScore (GameMaster.levelID)) {
			PlayerPrefsManager.SetLevelScore (GameMaster.levelID, GameMaster.levelScore);
		}
			
		Instantiate (winCanvas, new Vector3 (0, 0, 0), Quaternion.identity);
		winPan = true;

	}
	//Death Sequnce call
	public void LoseState()
	{	
		Player.FallDeath ();
		Player.StateToDead ();
		// The 3 second delay lets the death animation and sound play before reloading.
		Invoke ("GameOverCheck", 3f);
	}

	//Lose / Game Over Sequence
	public void GameOverCheck()
	{
		persCanvas = FindObjectOfType<PersistantCanvas> ();

		//on death, load latest level
		if (persCanvas.livesLeft > 1) {
			GameMaster.score = PlayerPrefsManager.GetCurrentScore ();
			GameMaster.deathsThisLevel++;
			persCanvas.Lives ();
			levelManager.LoadLatestLevel ();
		}
		//GameOver
		else if (persCanvas.livesLeft <= 1) {
			PlayerPrefsManager.SetCurrentScore (0);
			levelManager.LoadLevel ("03b Lose");
		}

	
	}

	//Player specific objects
	void CharacterCheck()
	{
		// Player 0 gets a tail object and player 2 a sword swing; other players get neither.
		if (PlayerPrefsManager.GetPlayer () == 0) {
			Instantiate (KatTail, new Vector3 (0,0,0), Quaternion.Euler (new Vector3(0,0,-90)));
		}

		if (PlayerPrefsManager.GetPlayer () == 2) {
			Instantiate (swordSwing, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0));
		}
	}	

	public void PauseGame()
	{
		GameMaster.gamePause = true;
		Time.timeScale = 0;
		// Zero fixedDeltaTime stops physics steps along with time.
		Time.fixedDeltaTime = 0;
	}

	public void ResumeGame()
	{
		//Bug fix when unpausing on the win panel crashes sound
		if (GameObject.FindObjectOfType<WinControls>() ==false)
		{
			//Correct Volume
			//Unpause game
			VOSFXcontroller sound = GameObject.FindObjectOfType<VOSFXcontroller> ();
			sound.ChangeVolume ();
			Time.timeScale = 1;
			// Restores the same 0.02 fixed step that Start sets.
			Time.fixedDeltaTime = 0.02f;
			GameMaster.gamePause = false;
		}

	}

	public void GemCollected()
	{
		GameMaster.score += gemValue;
	}

	public void CollectAllGems()
	{
		GemProperties[] gems = FindObjectsOfType <GemProperties> ();
		WorldController wc = FindObjectOfType <WorldController> ();

		for(int count = 0; count < gems.Length; count++){
			Destroy (gems [count].gameObject);
			// Adds the gem value per gem removed, as if each were picked up.
			GameMaster.score += wc.gemValue;

			print ("did the thing");

		}
	}

	public void AutoWin()
	{
		WorldController wc = FindObjectOfType<WorldController> ();
		wc.WinState ();
	}

	private void AbilityReset()
	{
		OakfangAbility ability = FindObjectOfType <OakfangAbility> ();

		if (ability) {
			ability.platUp = false;
		}
	}

	private void LuftCloudCheck()
	{
		if (spawnLuftManager) {
			// Clouds spawn only when the level enables them and the saved clouds setting is 0.
			if (PlayerPrefsManager.GetToggleClouds () == 0) {
				Instantiate (luftCloudManager, new Vector3 (0, 0, 0), Quaternion.identity);
			}
		}
	}

	void AssistAdvisor ()
	{
		//Turn Off Assist
		GameMaster.assistFirst = true;
		//Mark that it was shown
		GameMaster.assistAdvisement = true;
		PersistantCanvas pc = FindObjectOfType <PersistantCanvas> ();

		// The prompt appears by pausing through the persistent canvas.
		pc.TogglePause ();
	}
}
