// Stand-in for Unity's UnityEngine.Time: frame timing. Nothing here reads a clock: the player
// program sets the values each frame (Advance, or the setters), so a run is repeatable.
namespace UnityEngine
{
	/// <summary>
	/// Frame timing as set by the player. All values start at 0.
	/// </summary>
	public static class Time
	{
		/// <summary>Seconds the last frame took.</summary>
		public static float deltaTime { get; set; }

		/// <summary>Seconds of game time at the start of this frame.</summary>
		public static float time { get; set; }

		/// <summary>Seconds since the start. A busy-wait on it (FPSLock) never ends within a frame.</summary>
		public static float realtimeSinceStartup { get; set; }

		/// <summary>
		/// Player hook: starts a new frame that follows one of the given length: deltaTime becomes
		/// seconds, and time and realtimeSinceStartup move on by it.
		/// </summary>
		public static void Advance(float seconds)
		{
			deltaTime = seconds;
			elapsed += seconds;
			time = (float)elapsed;
			realtimeSinceStartup = (float)elapsed;
		}

		// Summed in double so that many small frames do not drift.
		private static double elapsed;
	}
}
