using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
using UnityEngine;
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

	/// <summary>
	/// From a fresh folder whose save slot 1 holds the save (the game's format), the game's start to the main menu,
	/// then Load Game, slot 1 (its captain's label) and load.
	/// </summary>
	public static void LoadFromMenu(string save)
	{
		FreshRoot();
		File.WriteAllText("Assets/Resources/SaveData/save1.xml", save);
		Program.BuildScene();
		Play(ToMenu);
		Play(Over("Load Game"), "click", "wait 30");
		Play(Over("Captain"), "click", "wait 10");
		Play(Over("load"), "click", "wait 300");
	}

	/// <summary>From a fresh folder, the game's start: the scene is built and the commands run.</summary>
	public static void Start(params string[] script)
	{
		FreshRoot();
		Program.BuildScene();
		Play(script);
	}

	/// <summary>The first visible node of that type on the stage (or below the given node), depth first.</summary>
	public static T Find<T>(FNode node = null) where T : FNode
	{
		node = node ?? Futile.stage;
		if (node is T found && node.isVisible)
		{
			return found;
		}
		FContainer container = node as FContainer;
		for (int i = 0; container != null && i < container.GetChildCount(); i++)
		{
			T inner = Find<T>(container.GetChildAt(i));
			if (inner != null)
			{
				return inner;
			}
		}
		return null;
	}

	/// <summary>Drags with the left mouse button from one `mouse X Y` line to another.</summary>
	public static void Drag(string from, string to)
	{
		Play(from, "hold Mouse0", "wait 3", to, "wait 3", "release Mouse0", "wait 5");
	}

	/// <summary>Runs frames, 20 at a time, until the condition holds or about that many frames have run; it must hold.</summary>
	public static void WaitUntil(Func<bool> done, int frames = 6000)
	{
		for (int i = 0; i < frames && !done(); i += 20)
		{
			Play("wait 20");
		}
		Assert.True(done());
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

	/// <summary>From the start, through the splashes and the title, to the main menu.</summary>
	public static readonly string[] ToMenu = { "wait 30", "key Space", "wait 30", "key Space", "wait 30", "key Space", "wait 2", "key Space", "wait 60", "key Return", "wait 40" };

	/// <summary>
	/// A new game with the tutorial skipped (t=1 in settings.txt), in space: New Game, Yes to "Skip tutorial?"
	/// (the yesBTN sprite), then Escape closes the quest log the start opens.
	/// </summary>
	public static void StartInSpace()
	{
		Start();
		File.WriteAllText("Assets/Resources/PlayerPrefs/settings.txt", "w=1024 h=768 s=10 m=10 f=0 l=0 i=0 e=1 p=1 t=1");
		// The scene is loaded again, as Application.LoadLevel does, so SceneManager reads the settings.
		Program.BuildScene();
		Play(ToMenu);
		Play("mouse 512 400", "click", "wait 10");
		Play(Over("yesBTN"), "click", "wait 120", "key Escape", "wait 20");
	}

	/// <summary>A `mouse X Y` line over the node's point (dx, dy), to the nearest pixel.</summary>
	public static string Over(FNode node, float dx = 0f, float dy = 0f)
	{
		Vector2 p = node.LocalToScreen(new Vector2(dx, dy));
		return "mouse " + Mathf.Floor(p.x + 0.5f) + " " + Mathf.Floor(p.y + 0.5f);
	}

	/// <summary>A `mouse X Y` line over the index-th visible node the player's `find` reports.</summary>
	public static string Over(string find, int index = 0)
	{
		string[] words = Program.FindText(find).Split('\n')[index].Trim().Split(' ');
		return "mouse " + words[words.Length - 2] + " " + words[words.Length - 1];
	}
}
