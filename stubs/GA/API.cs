// Stand-in for the GameAnalytics (GA) client API: design events go nowhere (no analytics service
// here).
namespace GA
{
	/// <summary>
	/// The analytics API; only design events are used.
	/// </summary>
	public static class API
	{
		/// <summary>
		/// Design (gameplay) events.
		/// </summary>
		public static class Design
		{
			/// <summary>Records nothing and sends nothing.</summary>
			public static void NewEvent(string eventName, float eventValue)
			{
			}

			/// <summary>Records nothing and sends nothing.</summary>
			public static void NewEvent(string eventName, float? eventValue)
			{
			}
		}
	}
}
