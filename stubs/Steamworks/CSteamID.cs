// Stand-in for Steamworks.NET's CSteamID: a Steam user id.
namespace Steamworks
{
	/// <summary>
	/// A Steam account id (always 0 here: nobody is signed in).
	/// </summary>
	public struct CSteamID
	{
		public ulong m_SteamID;

		public CSteamID(ulong id)
		{
			m_SteamID = id;
		}
	}
}
