// Stand-in for Unity's UnityEngine.NetworkReachability: how the internet can be reached.
namespace UnityEngine
{
	/// <summary>
	/// Reachability states (only those the game compares with).
	/// </summary>
	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaLocalAreaNetwork
	}
}
