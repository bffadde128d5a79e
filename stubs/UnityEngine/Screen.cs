// Stand-in for Unity's UnityEngine.Screen: the window's size and cursor settings. There is no
// window: SetResolution just records the size.
namespace UnityEngine
{
	/// <summary>
	/// Window size in pixels (1024x768 until SetResolution is called) and cursor flags.
	/// </summary>
	public static class Screen
	{
		public static int width { get; private set; } = 1024;

		public static int height { get; private set; } = 768;

		public static bool fullScreen { get; set; }

		public static bool lockCursor { get; set; }

		public static bool showCursor { get; set; } = true;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}
}
