// Stand-in for Unity's UnityEngine.ScreenOrientation (passed to Futile's SwitchOrientation).
namespace UnityEngine
{
	/// <summary>
	/// Screen orientations (only the one the game passes).
	/// </summary>
	public enum ScreenOrientation
	{
		AutoRotation
	}
}
