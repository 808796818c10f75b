/*
 * Plays voice and effect clips through one AudioSource on this object, whose volume comes from the
 * saved SFX volume at start and again on ChangeVolume. Character methods take a player number from
 * 0 to 3, pick that character's clip array and choose an index from a range: jumps 0 to 2, head
 * hits 3 or 4, climb 5, death 6 and win 7 or 8. Any other player number, or an empty array for
 * characters 1 to 3, plays nothing. Every sound goes through PlayAudio, which replaces the clip,
 * so a new sound cuts off one that is still playing.
 */
using UnityEngine;

public class VOSFXcontroller : MonoBehaviour {

	//audio clip Array
	[Tooltip("0-2 jump, 3-4 head bonk, 5 climb, 6 dead")]
	public AudioClip[] katrinaVO;
	[Tooltip("0-2 jump, 3-4 head bonk, 5 climb, 6 dead")]
	public AudioClip[] oakfangVO;
	[Tooltip("0-2 jump, 3-4 head bonk, 5 climb, 6 dead")]
	public AudioClip[] salazarVO;
	[Tooltip("0-2 jump, 3-4 head bonk, 5 climb, 6 dead")]
	public AudioClip[] spaceManVO;
	[Tooltip("0-2 jump, 3-4 head bonk, 5 climb, 6 dead")]
	public AudioClip[] walkingSFX;
	[Tooltip("0-2 jump, 3-4 head bonk, 5 climb, 6 dead")]
	public AudioClip[] landingSFX;
	[Tooltip("0-2 Landing, 3-4 steps wood, 5-6 step stone, 7-8 step metal, 9 gem, 10 Impale")]
	public AudioClip[] sfx;
	private AudioSource audioSource;

	// Use this for initialization
	void Start () {
		//Find Audio Source
		audioSource = GetComponent <AudioSource> ();
		//SFX Volume
		audioSource.volume = PlayerPrefsManager.GetSFXVolume();
	}

	#region VO

	public void JumpSound (int player) {

		// Character 0's array is used without a length check, so katrinaVO must hold every index
		// these methods pick.
		if (player == 0) {
			print ("played jump");
			// Random.Range with ints excludes the upper bound, so this picks 0, 1 or 2.
			int jumpInt = Random.Range (0, 3);
			PlayAudio (katrinaVO [jumpInt]);
		} 
		else if (player == 1 && oakfangVO.Length!=0) 
		{
			int jumpInt = Random.Range (0, 3);
			PlayAudio (oakfangVO [jumpInt]);
		} 
		else if (player == 2 && salazarVO.Length!=0) 
		{
			int jumpInt = Random.Range (0, 3);
			PlayAudio (salazarVO [jumpInt]);
		} 
		else if (player == 3 && spaceManVO.Length != 0) 
		{
			int jumpInt = Random.Range (0, 3);
			PlayAudio (spaceManVO [jumpInt]);
		}
	}

	public void HeadHitSound (int player) {
		
		if (player == 0) {
			print ("played hit");
			// Picks 3 or 4, the two head-bonk clips.
			int hitInt = Random.Range (3, 5);
			PlayAudio (katrinaVO [hitInt]);
		} 
		else if (player == 1 && oakfangVO.Length!=0) 
		{
			int hitInt = Random.Range (3, 5);
			PlayAudio (oakfangVO [hitInt]);
		} 
		else if (player == 2 && salazarVO.Length!=0) {
			int hitInt = Random.Range (3, 5);
			PlayAudio (salazarVO [hitInt]);
		} 
		else if (player == 3 && spaceManVO.Length!=0) {
			int hitInt = Random.Range (3, 5);
			PlayAudio (spaceManVO [hitInt]);
		}
	}

	public void ClimbSound (int player) {
		if (player == 0) {
			print ("played climb");
			// A fixed index of 5, the climb clip, with no random choice.
			PlayAudio (katrinaVO [5]);
		} 
		else
			if (player == 1 && oakfangVO.Length!=0) 
		{
			PlayAudio (oakfangVO [5]);
		} 
		else
			if (player == 2 && salazarVO.Length!=0) 
		{
			PlayAudio (salazarVO [5]);
		} 
		else
			if (player == 3 && spaceManVO.Length != 0) 
		{
			PlayAudio (spaceManVO [5]);
		} 


	}

	public void DeadSound (int player) {
		if (player == 0) {
			print ("played death");
			PlayAudio (katrinaVO [6]);
		} 
		else if (player == 1 && oakfangVO.Length!=0) 
		{
			PlayAudio (oakfangVO [6]);
		} 
		else if (player == 2 && salazarVO.Length!=0) 
		{
			PlayAudio (salazarVO [6]);
		} 
		else if (player == 3 && spaceManVO.Length != 0) 
		{
			PlayAudio (spaceManVO [6]);
		}
	}

	#endregion

	#region SFX

	// Play SFX during playery movement
	public void LandingSound (int matWalk) {
		print ("played landing");

		if (matWalk == 0) {
			// matWalk 0 picks landing clips 0 to 3, and any other value picks 3 to 5.
			int landInt = Random.Range (0, 4);
			PlayAudio (landingSFX[landInt]);
		} 
		else
		{
			int landInt = Random.Range (3, 6);
			PlayAudio (landingSFX[landInt]);
		}
	}

	public void FootstepSound (bool shortWalk, int matWalk) {

		// Wood uses clips 0 and 1 for a short step and 2 and 3 otherwise; stone, matWalk 1, uses 4
		// and 5 or 6 and 7, and any other material plays nothing.
		if (matWalk == 0) { // Wood
			if (shortWalk) {
				int footInt = Random.Range (0, 2);
				PlayAudio (walkingSFX [footInt]);
			} 
			else
			{
				int footInt = Random.Range (2, 4);
				PlayAudio (walkingSFX [footInt]);
			}
		}

		if (matWalk == 1) { // Stone
			if (shortWalk) {
				int footInt = Random.Range (4, 6);
				PlayAudio (walkingSFX [footInt]);
			} 
			else
			{
				int footInt = Random.Range (6, 8);
				PlayAudio (walkingSFX [footInt]);
			}
		}
	}

	//Play SFX During Game Events

	public void PlayWinSound (int player) {

		if (player == 0) {
			// Picks 7 or 8, while character 1 always gets index 7.
			int winInt = Random.Range (7,9);
			PlayAudio (katrinaVO [winInt]);
		} 
		else if (player == 1 && oakfangVO.Length!=0) 
		{
			PlayAudio (oakfangVO [7]);
		} 
		else if (player == 2 && salazarVO.Length!=0) 
		{
			int winInt = Random.Range (7,9);
			PlayAudio (salazarVO [winInt]);
		} 
		else if (player == 3 && spaceManVO.Length!=0) 
		{
			int winInt = Random.Range (7,9);
			PlayAudio (spaceManVO [winInt]);
		}
	}

	public void GemCollectSound () {
		// Gem and death effects come from the shared sfx array at indices 0 and 1, whatever the
		// character.
		PlayAudio (sfx [0]);
	}

	public void DeathEffectSound () {
		PlayAudio (sfx [1]);
	}

	//Audio Method
	private void PlayAudio (AudioClip thisSoundEffect) {
		// Assigning the clip and calling Play restarts the source and stops whatever it was
		// playing.
		audioSource.clip = thisSoundEffect;
		audioSource.Play ();
	}
	#endregion

	//Change Audio Source Volume
	public void ChangeVolume() {
		// Rereads the saved SFX volume so that a changed setting applies without restarting the
		// scene.
		audioSource.volume = PlayerPrefsManager.GetSFXVolume();
	}
}
