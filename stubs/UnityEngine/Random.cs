// Stand-in for Unity's UnityEngine.Random: random numbers in a range, backed by System.Random.
namespace UnityEngine
{
	/// <summary>
	/// Range(int, int) excludes max; Range(float, float) includes both ends.
	/// </summary>
	public static class Random
	{
		private static System.Random source = new System.Random();

		/// <summary>Starts the sequence again from a seed, so that the same seed gives the same numbers.</summary>
		public static void InitState(int seed)
		{
			source = new System.Random(seed);
		}

		/// <summary>
		/// A whole number from min up to but not including max. Equal ends give min; when max is
		/// below min the result lies in (max, min].
		/// </summary>
		public static int Range(int min, int max)
		{
			if (max > min)
			{
				return (int)source.NextInt64(min, max);
			}
			if (max < min)
			{
				return (int)source.NextInt64((long)max + 1, (long)min + 1);
			}
			return min;
		}

		/// <summary>
		/// A number from min to max, both included.
		/// </summary>
		public static float Range(float min, float max)
		{
			// Next() gives 0 .. int.MaxValue - 1, so t covers 0 to 1 inclusive.
			double t = source.Next() / (double)(int.MaxValue - 1);
			return (float)(min + (max - min) * t);
		}
	}
}
