// Stand-in for Unity's UnityEngine.WaitForSeconds: yielded from a coroutine to pause it for a
// time in game seconds (Time.time).
namespace UnityEngine
{
	/// <summary>
	/// A pause of the given number of seconds for the coroutine that yields it.
	/// </summary>
	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
