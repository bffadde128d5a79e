using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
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

	/// <summary>
	/// The game keeps its state in statics, as a program that runs once per process may. A test that starts
	/// the game begins with `if (TestGame.Isolate()) return;`: the first call runs the same test method again
	/// in fresh copies of the game's assemblies (fresh statics, as a new process has) and returns true; the
	/// call inside that copy returns false and the test goes on there.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool Isolate([CallerMemberName] string method = null)
	{
		if (AssemblyLoadContext.GetLoadContext(typeof(TestGame).Assembly) != AssemblyLoadContext.Default)
		{
			return false;
		}
		Type caller = new StackFrame(1).GetMethod().DeclaringType;
		Assembly tests = new FreshContext().LoadFromAssemblyPath(typeof(TestGame).Assembly.Location);
		Type type = tests.GetType(caller.FullName);
		try
		{
			// The random numbers start from one seed, so a test sees the same game each time.
			tests.GetType("TestGame").GetMethod("Seed").Invoke(null, null);
			type.GetMethod(method).Invoke(Activator.CreateInstance(type), null);
		}
		catch (TargetInvocationException e)
		{
			ExceptionDispatchInfo.Capture(e.InnerException).Throw();
		}
		return true;
	}

	public static void Seed()
	{
		UnityEngine.Random.InitState(1);
	}

	// Loads the game, its stand-ins, the player and the tests anew; xunit's own assemblies stay shared.
	class FreshContext : AssemblyLoadContext
	{
		protected override Assembly Load(AssemblyName name)
		{
			string path = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
			if (name.Name == "Game" || name.Name == "Stubs" || name.Name == "Player" || name.Name == "Game.Tests")
			{
				return LoadFromAssemblyPath(path);
			}
			return null;
		}
	}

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
