// Stand-in for the Steam client API (Steamworks.NET's InteropHelp, SteamUser, SteamUserStats and
// the SteamManager component): Steam is never running here, so every query says "not connected"
// and every request fails, and the game takes its no-Steam paths.
namespace Steamworks
{
	/// <summary>
	/// Connection check: never connected.
	/// </summary>
	public static class InteropHelp
	{
		public static bool IsSteamConnected()
		{
			return false;
		}
	}

	/// <summary>
	/// Steam start-up state: never initialised.
	/// </summary>
	public static class SteamManager
	{
		public static bool Initialized
		{
			get { return false; }
		}
	}

	/// <summary>
	/// The signed-in user: nobody, id 0.
	/// </summary>
	public static class SteamUser
	{
		public static CSteamID GetSteamID()
		{
			return new CSteamID(0);
		}
	}

	/// <summary>
	/// Stats and achievements: every call fails (returns false), as with no Steam.
	/// </summary>
	public static class SteamUserStats
	{
		public static bool RequestCurrentStats()
		{
			return false;
		}

		public static bool GetAchievement(string pchName, out bool pbAchieved)
		{
			pbAchieved = false;
			return false;
		}

		public static bool SetAchievement(string pchName)
		{
			return false;
		}

		public static bool StoreStats()
		{
			return false;
		}
	}
}
