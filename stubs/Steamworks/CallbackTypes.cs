// Stand-in for Steamworks.NET's callback structs GameOverlayActivated_t and UserStatsReceived_t.
namespace Steamworks
{
	/// <summary>
	/// Sent when the Steam overlay opens (m_bActive not 0) or closes.
	/// </summary>
	public struct GameOverlayActivated_t
	{
		public byte m_bActive;
	}

	/// <summary>
	/// Sent when the user's stats for a game (m_nGameID) have arrived.
	/// </summary>
	public struct UserStatsReceived_t
	{
		public ulong m_nGameID;
	}
}
