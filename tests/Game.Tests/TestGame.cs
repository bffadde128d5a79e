using System;
using System.IO;
using Xunit;

// The game keeps its state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the start command does, in a fresh copy of the repository's Assets folder, so that
/// the settings and saves the tests write never touch the repository.
/// </summary>
public static class TestGame
{
	static string root;

	/// <summary>Makes a new working folder with the repository's data files and goes there.</summary>
	public static void FreshRoot()
	{
		if (root == null)
		{
			root = AppContext.BaseDirectory;
			while (!File.Exists(Path.Combine(root, "Game.csproj")))
			{
				root = Path.GetDirectoryName(root);
			}
		}
		string work = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Copy(Path.Combine(root, "Assets"), Path.Combine(work, "Assets"));
		Directory.CreateDirectory(Path.Combine(work, "Assets", "Resources", "SaveData"));
		Directory.SetCurrentDirectory(work);
	}

	static void Copy(string from, string to)
	{
		Directory.CreateDirectory(to);
		foreach (string file in Directory.GetFiles(from))
		{
			if (!file.EndsWith(".xml") || !from.EndsWith("SaveData"))
			{
				File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
			}
		}
		foreach (string dir in Directory.GetDirectories(from))
		{
			Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
		}
	}

	/// <summary>From a fresh folder, the game's start: the scene is built and the commands run.</summary>
	public static void Start(params string[] script)
	{
		FreshRoot();
		Program.BuildScene();
		Play(script);
	}

	/// <summary>Runs input-script commands, one a line, as the start command reads them.</summary>
	public static void Play(params string[] script)
	{
		foreach (string line in script)
		{
			Program.Run(line);
		}
	}

	/// <summary>The current scene and every visible label, as the `screen` command prints them.</summary>
	public static string Screen()
	{
		return Program.ScreenText();
	}
}
