// Stand-in for Unity's UnityEngine.Application: where the data is, the network, and the level
// and quit requests. A level load or a quit only sets a flag; the player program reads it after
// the frame and rebuilds the scene or stops.
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// A built player (not the editor), with no network, running level 0.
	/// </summary>
	public static class Application
	{
		/// <summary>Full path of the Assets folder under the working directory.</summary>
		public static string dataPath
		{
			get { return Path.GetFullPath("Assets"); }
		}

		public static bool isEditor
		{
			get { return false; }
		}

		/// <summary>No network here.</summary>
		public static NetworkReachability internetReachability
		{
			get { return NetworkReachability.NotReachable; }
		}

		/// <summary>The level last loaded (the game has one, 0).</summary>
		public static int loadedLevel { get; private set; }

		/// <summary>Set by LoadLevel; the player clears it once it has rebuilt the scene.</summary>
		public static bool loadLevelRequested { get; set; }

		/// <summary>Set by Quit; the player stops when it sees it.</summary>
		public static bool quitRequested { get; set; }

		/// <summary>Asks the player to load the level (build the scene again) after this frame.</summary>
		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			loadLevelRequested = true;
		}

		/// <summary>Asks the player to stop after this frame.</summary>
		public static void Quit()
		{
			quitRequested = true;
		}
	}
}
