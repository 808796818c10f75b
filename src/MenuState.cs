/// <summary>
/// The level select areas, in the order of the AreaArray panels (index 0 to 4).
/// </summary>
public enum MenuState {
	Tutorial,
	Underground,
	Forest,
	Sky,
	Space
}
