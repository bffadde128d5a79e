// Stand-in for Unity's UnityEngine.Debug: the log, written to standard error.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Log writes one line per message to standard error.
	/// </summary>
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message == null ? "Null" : message.ToString());
		}
	}
}
