/*
 * Wraps Unity's PlayerPrefs in static getters and setters so that settings and progress persist
 * between sessions under fixed key strings. Getters read absent keys as PlayerPrefs' default of 0,
 * so a fresh save starts with zero volumes, no unlocked levels, and the jump guide and clouds
 * flags at 0. Per-item values append a suffix to a base key, as with level unlocks, level scores
 * and gems, while the bare base key holds an aggregate such as the latest level or the gem total.
 * SetHighScore reads the stored current score, so SetCurrentScore must be called before it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerPrefsManager : MonoBehaviour {

	const string GAME_CHECK = "game_check";
	const string MASTER_VOLUME_KEY = "master_volume";
	const string SFX_VOLUME_KEY = "SFX_volume";
	const string LEVEL_KEY = "level_unlocked_";
	const string HIGH_SCORE = "high_score";
	const string CURRENT_SCORE = "current_score";
	const string LEVEL_SCORE = "level_score_";
	const string PLAYER_TYPE = "player_type";
	const string PLAYER_KEY = "player_unlocked_";
	const string GUIDE_TOGGLE = "Guide_Toggle";
	const string GEM_COLLECT = "Gem_Collect_";
	const string UPDATE = "update";
	const string CLOUDS = "clouds";


	public static void SetGameMessage(int update)
	{
		PlayerPrefs.SetInt(UPDATE, update);
	}

	public static int GetGameMessage() {
		return PlayerPrefs.GetInt(UPDATE);
	}

	public static void SetGameCheck (int gameCheck) {
		PlayerPrefs.SetInt(GAME_CHECK, gameCheck);
	}

	public static int GetGameCheck() {
		return PlayerPrefs.GetInt(GAME_CHECK);
	}

	public static void SetMasterVolume(float volume) {
		// Values outside 0 to 1 are rejected with an error log and the stored volume stays
		// unchanged.
		if (volume >= 0f && volume <= 1f) {
			PlayerPrefs.SetFloat(MASTER_VOLUME_KEY, volume);
		} else {
			Debug.LogError ("Master volume out of range");
		}
	}

	public static float GetMasterVolume() {
		return PlayerPrefs.GetFloat (MASTER_VOLUME_KEY);
	}

	public static void SetSFXVolume(float volume) {
		if (volume >= 0f && volume <= 1f) {
			PlayerPrefs.SetFloat(SFX_VOLUME_KEY, volume);
		} else {
			Debug.LogError ("SFX volume out of range");
		}
	}

	public static float GetSFXVolume() {
		return PlayerPrefs.GetFloat (SFX_VOLUME_KEY);
	}

	/// <summary>
	/// Copies the stored current score into the high score only when it is strictly greater:
	/// current 120 over high 100 stores 120, while a tie changes nothing.
	/// </summary>
	public static void SetHighScore() {
		if (PlayerPrefs.GetInt(CURRENT_SCORE) > PlayerPrefs.GetInt(HIGH_SCORE)) {
			PlayerPrefs.SetInt (HIGH_SCORE, PlayerPrefs.GetInt (CURRENT_SCORE));
		} 
	}

	public static void ResetHighScore() {
		PlayerPrefs.SetInt (HIGH_SCORE, 0);
	}

	public static int GetHighScore() {
		return PlayerPrefs.GetInt (HIGH_SCORE);
	}

	public static void UnlockedLevel(int level) {
		// A level index above the active scene's build index is refused, so a scene can mark
		// itself or earlier levels but never a later one.
		if (level <= SceneManager.GetActiveScene ().buildIndex) {
			PlayerPrefs.SetInt (LEVEL_KEY + level.ToString(), 1);
			if (GameMaster.IsGameLevel ()) 

			{
				// The bare LEVEL_KEY (no suffix) holds the latest level index, and is only written
				// while GameMaster.IsGameLevel() is true.
				if (SceneManager.GetActiveScene ().buildIndex < GameMaster.maxGameIndex + 1) 
				{
					// Only build indices up to GameMaster.maxGameIndex pass, so with a
					// maxGameIndex of 10, scenes 0 to 10 are recorded.
					PlayerPrefs.SetInt (LEVEL_KEY, SceneManager.GetActiveScene ().buildIndex);
				} 
			}
		}

		else {
			Debug.LogError ("trying to unlock level not in build order");
		}
	}

	public static bool IsLevelUnlocked (int level) { 
		// A key never written reads as 0, so a level counts as locked until UnlockedLevel stores 1
		// for it.
		var levelValue = PlayerPrefs.GetInt(LEVEL_KEY + level.ToString());
		bool isLevelUnlocked = (levelValue == 1);

		// Indices past the last scene in the build settings log an error and return false whatever
		// the stored flag holds.
		if (level <= SceneManager.sceneCountInBuildSettings-1) {
			return isLevelUnlocked;
		}
		else {
			Debug.LogError ("trying to query level not in build order");
		
		return false;
		}
	}

	public static int GetLatestLevel() {
		return PlayerPrefs.GetInt (LEVEL_KEY);
	}

	public static void ResetLevelUnlock() {
		// Clears level flags 1 through 19 and then the latest-level key; index 0 and anything from
		// 20 up keep their values.
		for (int i = 1; i < 20; i++) {
			PlayerPrefs.SetInt (LEVEL_KEY+i, 0);
		}
		PlayerPrefs.SetInt (LEVEL_KEY, 0);
	}

	public static void SetLevelScore(int level, int score) {

			// Overwrites without comparing; WorldController.WinState checks GetLevelScore first so
			// that only a higher score is kept.
			PlayerPrefs.SetInt (LEVEL_SCORE+level, score);
	}

	public static int GetLevelScore(int level) {
		
		return PlayerPrefs.GetInt (LEVEL_SCORE+level);
	}

	public static void SetCurrentScore(int score) {
		PlayerPrefs.SetInt (CURRENT_SCORE, score);
	}

	public static int GetCurrentScore() {
		return PlayerPrefs.GetInt (CURRENT_SCORE);
	}

	public static void SetPlayer(int playerType) {
			PlayerPrefs.SetInt (PLAYER_TYPE, playerType);
		} 
	

	public static int GetPlayer() {
		return PlayerPrefs.GetInt (PLAYER_TYPE);
	}

	public static void ToggleJumpGuide()
	{
		// Any value other than 1, including an unset key, flips to 1, so the first toggle on a
		// fresh save turns the guide on.
		if (PlayerPrefs.GetInt (GUIDE_TOGGLE) == 1) {
			PlayerPrefs.SetInt (GUIDE_TOGGLE, 0);
			print ("ran This");
		} 
		else
			
			PlayerPrefs.SetInt (GUIDE_TOGGLE, 1);

	}

	public static int GetToggleJumpGuide()
	{
		return PlayerPrefs.GetInt (GUIDE_TOGGLE);
	}
		
	public static void ResetJumpGuide()
	{
		// Resetting stores 1, the on state, unlike ResetClouds, which stores 0.
		PlayerPrefs.SetInt (GUIDE_TOGGLE, 1);
	}

	public static void GemsCollected(string gem)
	{
		// The gem identifier is appended to the gem prefix, and its flag reads 1 once collected.
		PlayerPrefs.SetInt (GEM_COLLECT+gem, 1);
	}

	public static bool GemsCollectedLoad(string gem)
	{
		return PlayerPrefs.GetInt (GEM_COLLECT+gem) == 1;

	}

	public static void SetGemTotal()
	{
		// The bare prefix key holds the running count, and each call adds exactly one, so 4
		// becomes 5.
		var gemTotal = PlayerPrefs.GetInt (GEM_COLLECT);
		gemTotal += 1;
		PlayerPrefs.SetInt (GEM_COLLECT, gemTotal);
	}

	public static int GetGemTotal()
	{
		return PlayerPrefs.GetInt (GEM_COLLECT);
	}

	public static void ResetGemTotalAndCollected()
	{

		PlayerPrefs.SetInt (GEM_COLLECT, 0);

		// Zeroes flags named with the pattern _lvl{j}_num_{i}, covering levels 0 to 19 and gem
		// numbers 0 to 9, which is 200 keys; flags stored under any other suffix are left as they
		// are.
		for (int i = 0; i < 10; i++) {
			for (int j = 0; j < 20; j++) {
				PlayerPrefs.SetInt (GEM_COLLECT + "_lvl" + j + "_num_" + i, 0);
			}
		}
	}

	public static void ToggleClouds()
	{
		// The same flip as ToggleJumpGuide, but ResetClouds returns this flag to 0.
		if (PlayerPrefs.GetInt (CLOUDS) == 1) {
			PlayerPrefs.SetInt (CLOUDS, 0);
		} 
		else
		PlayerPrefs.SetInt (CLOUDS, 1);

	}

	public static int GetToggleClouds()
	{
		return PlayerPrefs.GetInt (CLOUDS);
	}

	public static void ResetClouds()
	{
		PlayerPrefs.SetInt (CLOUDS, 0);
	}



}
