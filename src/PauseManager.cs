/// <summary>
/// Holds global static pause flags; MouseManager reads viewingScreen to gate input and cursor
/// updates.
/// </summary>
public class PauseManager : FNode {

	public static bool softPause = false;
	public static bool SteamPause = false;
	public static bool pause = false;


	public static bool viewingScreen = false;
	public static bool tacticalPause = false;
}
