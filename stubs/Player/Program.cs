// Stand-in for the Unity player, which would load the game's scene and call its components. The scene
// is not in this repository; this program does that part and no more: it builds the scene (Futile's
// component, SceneManager and SteamConnector), calls Start and OnApplicationFocus(true), builds it again
// on Application.LoadLevel, runs frames at a fixed 1/60 s, steps coroutines, and feeds the mouse and
// keyboard from an input script (a file named on the command line, else standard input).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// Runs the game from its boot scene on the commands of an input script.
/// </summary>
public static class Program
{
	const float FrameTime = 1f / 60f;

	static List<MonoBehaviour> components = new List<MonoBehaviour>();

	public static int Main(string[] args)
	{
		TextReader script = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		// Frames are a fixed 1/60 s and the random numbers start from one seed, so a script plays the same
		// game each time it runs.
		UnityEngine.Random.InitState(1);
		BuildScene();
		string line;
		while ((line = script.ReadLine()) != null && !Application.quitRequested)
		{
			Run(line.Trim());
		}
		return 0;
	}

	// Unity's scene holds the Futile component beside the game's two MonoBehaviours.
	public static void BuildScene()
	{
		Application.loadLevelRequested = false;
		Coroutine.StopAll();
		components = new List<MonoBehaviour> { new Futile(), new SceneManager(), new SteamConnector() };
		foreach (MonoBehaviour component in components)
		{
			Send(component, "Start", null);
		}
		foreach (MonoBehaviour component in components)
		{
			Send(component, "OnApplicationFocus", true);
		}
	}

	// As in Unity, an exception in a component's message is logged and the frame goes on.
	static void Send(MonoBehaviour component, string message, object value)
	{
		try
		{
			if (value == null)
			{
				component.SendMessage(message);
			}
			else
			{
				component.SendMessage(message, value);
			}
		}
		catch (Exception e)
		{
			Console.Error.WriteLine(e);
		}
	}

	public static void Frame()
	{
		if (Application.quitRequested)
		{
			return;
		}
		Time.Advance(FrameTime);
		foreach (MonoBehaviour component in components)
		{
			Send(component, "Update", null);
		}
		Coroutine.StepAll();
		Input.EndFrame();
		if (Application.loadLevelRequested)
		{
			BuildScene();
		}
	}

	public static void Run(string line)
	{
		if (line.Length == 0 || line.StartsWith("#"))
		{
			return;
		}
		string[] words = line.Split(' ', 2);
		string argument = words.Length > 1 ? words[1] : string.Empty;
		switch (words[0])
		{
			case "wait":
				int frames = int.Parse(argument, CultureInfo.InvariantCulture);
				for (int i = 0; i < frames; i++)
				{
					Frame();
				}
				break;
			case "mouse":
				string[] xy = argument.Split(' ');
				Input.SetMouse(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
				Frame();
				break;
			case "click":
			case "rclick":
				int button = words[0] == "click" ? 0 : 1;
				Input.SetButton(button, true);
				Frame();
				Input.SetButton(button, false);
				Frame();
				break;
			case "key":
				KeyCode key = ParseKey(argument);
				Input.SetKey(key, true);
				Frame();
				Input.SetKey(key, false);
				Frame();
				break;
			case "hold":
			case "release":
				bool held = words[0] == "hold";
				// Mouse0 / Mouse1 are the left and right mouse buttons, as Unity's KeyCode names them.
				if (argument.Equals("Mouse0", StringComparison.OrdinalIgnoreCase) || argument.Equals("Mouse1", StringComparison.OrdinalIgnoreCase))
				{
					Input.SetButton(argument[5] - '0', held);
				}
				else
				{
					Input.SetKey(ParseKey(argument), held);
				}
				Frame();
				break;
			case "type":
				Input.Type(argument);
				Frame();
				break;
			case "screen":
				Console.Write(ScreenText());
				break;
			case "find":
				Console.Write(FindText(argument));
				break;
			case "quit":
				Application.quitRequested = true;
				break;
			default:
				Console.Error.WriteLine("unknown command: " + line);
				break;
		}
	}

	static KeyCode ParseKey(string name)
	{
		return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
	}

	static string Where(FNode node)
	{
		Vector2 p = node.LocalToScreen(Vector2.zero);
		return Math.Round(p.x) + " " + Math.Round(p.y);
	}

	/// <summary>The current scene's class and every visible label's text with its screen position.</summary>
	public static string ScreenText()
	{
		StringBuilder text = new StringBuilder();
		text.AppendLine("scene: " + (SceneManager.currentScene == null ? "none" : SceneManager.currentScene.GetType().Name));
		if (Futile.stage != null)
		{
			Visit(Futile.stage, 1f, delegate(FNode node)
			{
				FLabel label = node as FLabel;
				if (label != null && label.text.Trim().Length > 0)
				{
					text.AppendLine("label \"" + label.text.Replace("\n", "\\n") + "\" at " + Where(label));
				}
			});
		}
		return text.ToString();
	}

	/// <summary>The screen position of each visible node whose label text or element name contains the text.</summary>
	public static string FindText(string find)
	{
		StringBuilder text = new StringBuilder();
		if (Futile.stage == null)
		{
			return string.Empty;
		}
		Visit(Futile.stage, 1f, delegate(FNode node)
		{
			FLabel label = node as FLabel;
			FSprite sprite = node as FSprite;
			string name = label != null ? label.text : sprite != null && sprite.element != null ? sprite.element.name : null;
			if (name != null && name.Contains(find))
			{
				text.AppendLine("found " + node.GetType().Name + " \"" + name.Replace("\n", "\\n") + "\" at " + Where(node));
			}
		});
		return text.ToString();
	}

	// Walks the nodes a person could see: visible, and not fully faded out with their containers.
	static void Visit(FNode node, float alpha, Action<FNode> action)
	{
		alpha *= node.alpha;
		if (!node.isVisible || alpha <= 0f)
		{
			return;
		}
		action(node);
		FContainer container = node as FContainer;
		if (container != null)
		{
			for (int i = 0; i < container.GetChildCount(); i++)
			{
				Visit(container.GetChildAt(i), alpha, action);
			}
		}
	}
}
