/// <summary>
/// The player's state, kept in StateManager.playerState; none is the default.
/// </summary>
public enum State {
	none,
	standing,
	walking,
	jumping,
	hangtime,
	falling,
	grabbing,
	climbing,
	ability,
	bonk,
	dead
}
