// Stand-in for Unity's UnityEngine.Input: mouse, button and key state. There is no device here:
// the player program sets the state each frame through the Set... methods and calls EndFrame
// after the frame, and the game reads it through Unity's calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Held state is what the player last set; "Down" and "Up" compare it with the state at the
	/// last EndFrame, so they hold for exactly the frame in which the state changed.
	/// Mouse buttons: 0 left, 1 right, 2 middle.
	/// </summary>
	public static class Input
	{
		private static readonly bool[] buttons = new bool[3];
		private static readonly bool[] previousButtons = new bool[3];
		private static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> previousKeys = new HashSet<KeyCode>();
		private static Vector3 mouse;
		private static Vector3 previousMouse;

		// Unity's default "Mouse X"/"Mouse Y" axes give 0.1 per pixel moved.
		private const float MouseAxisPerPixel = 0.1f;

		/// <summary>Mouse position in screen pixels, origin at the bottom-left, z 0.</summary>
		public static Vector3 mousePosition
		{
			get { return mouse; }
		}

		/// <summary>Characters typed this frame.</summary>
		public static string inputString { get; private set; } = string.Empty;

		/// <summary>True while any key or mouse button is held.</summary>
		public static bool anyKey
		{
			get { return keys.Count > 0 || buttons[0] || buttons[1] || buttons[2]; }
		}

		public static bool GetMouseButton(int button)
		{
			return buttons[button];
		}

		public static bool GetMouseButtonDown(int button)
		{
			return buttons[button] && !previousButtons[button];
		}

		public static bool GetMouseButtonUp(int button)
		{
			return !buttons[button] && previousButtons[button];
		}

		public static bool GetKey(KeyCode key)
		{
			return keys.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keys.Contains(key) && !previousKeys.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return !keys.Contains(key) && previousKeys.Contains(key);
		}

		/// <summary>
		/// The key by its Unity name ("escape", "enter" for the keypad enter, "return", "space", "a"...).
		/// </summary>
		public static bool GetKeyUp(string name)
		{
			return GetKeyUp(KeyFromName(name));
		}

		/// <summary>
		/// "Mouse X" / "Mouse Y": how far the mouse moved since the last frame, 0.1 per pixel.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			switch (axisName)
			{
				case "Mouse X":
					return (mouse.x - previousMouse.x) * MouseAxisPerPixel;
				case "Mouse Y":
					return (mouse.y - previousMouse.y) * MouseAxisPerPixel;
				default:
					throw new ArgumentException("Input Axis " + axisName + " is not setup.");
			}
		}

		private static KeyCode KeyFromName(string name)
		{
			string n = name.Replace(" ", string.Empty).ToLowerInvariant();
			if (n == "enter")
			{
				return KeyCode.KeypadEnter;
			}
			KeyCode key;
			if (Enum.TryParse(n, true, out key))
			{
				return key;
			}
			throw new ArgumentException("Input Key named: " + name + " is unknown");
		}

		/// <summary>Player hook: moves the mouse (screen pixels, origin bottom-left).</summary>
		public static void SetMouse(float x, float y)
		{
			mouse = new Vector3(x, y, 0f);
		}

		/// <summary>Player hook: presses (true) or releases (false) a mouse button.</summary>
		public static void SetButton(int button, bool held)
		{
			buttons[button] = held;
		}

		/// <summary>
		/// Player hook: presses (true) or releases (false) a key. As in Unity, pressing Backspace
		/// types '\b' into this frame's inputString.
		/// </summary>
		public static void SetKey(KeyCode key, bool held)
		{
			if (held)
			{
				if (key == KeyCode.Backspace && !keys.Contains(key))
				{
					inputString += "\b";
				}
				keys.Add(key);
			}
			else
			{
				keys.Remove(key);
			}
		}

		/// <summary>Player hook: adds typed characters to this frame's inputString.</summary>
		public static void Type(string text)
		{
			inputString += text;
		}

		/// <summary>
		/// Player hook, called after each frame: the current state becomes the previous state for
		/// the next frame's Down/Up and mouse axes, and inputString is emptied.
		/// </summary>
		public static void EndFrame()
		{
			Array.Copy(buttons, previousButtons, buttons.Length);
			previousKeys.Clear();
			previousKeys.UnionWith(keys);
			previousMouse = mouse;
			inputString = string.Empty;
		}
	}
}
