using System.IO;
using Xunit;

/// <summary>
/// The Options screen from the main menu: volume steps, toggles and resolution, saved to settings.txt on leaving.
/// </summary>
public class OptionsTests
{
	const string Settings = "Assets/Resources/PlayerPrefs/settings.txt";

	static readonly string[] ToOptions = { "wait 30", "key Space", "wait 30", "key Space", "wait 30", "key Space", "wait 2", "key Space", "wait 60", "key Return", "wait 40", "mouse 512 368", "click", "wait 10" };

	[Fact]
	public void VolumeStepAndToggleAreSavedOnReturn()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.Start(ToOptions);
		Assert.Contains("MUSIC VOLUME", TestGame.Screen());
		Assert.Contains("Settings will not be saved until you exit Options menu.", TestGame.Screen());
		// Music step 3, then the Fast Scroll Speed toggle (the second of the four), then Return.
		TestGame.Play("mouse 312 596", "click");
		TestGame.Play(TestGame.Over("auto", 1), "click");
		TestGame.Play(TestGame.Over("Return"), "click", "wait 30");
		Assert.Contains("m=3 ", File.ReadAllText(Settings));
		Assert.Contains("p=0 ", File.ReadAllText(Settings));
		// Back on the title with its menu open.
		Assert.Contains("\"options\"", TestGame.Screen());
	}

	[Fact]
	public void ResolutionDraggedIntoTheSlotReloadsAtTheNewSize()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.Start(ToOptions);
		// 1280x800 from the row into the slot, where 1024x768 sits.
		TestGame.Play(TestGame.Over("1280x800"), "hold Mouse0", TestGame.Over("resolutionSpot"), "release Mouse0", "wait 2");
		TestGame.Play(TestGame.Over("Return"), "click", "wait 120");
		Assert.Equal(1280, UnityEngine.Screen.width);
		Assert.StartsWith("w=1280 h=800 ", File.ReadAllText(Settings));
		Assert.Contains("scene: TitleScreen", TestGame.Screen());
	}

	[Fact]
	public void EscapeWithoutChangesKeepsTheSettings()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.Start(ToOptions);
		string before = File.ReadAllText(Settings);
		TestGame.Play("key Escape", "wait 30");
		Assert.Equal(before.Trim(), File.ReadAllText(Settings).Trim());
		Assert.Contains("\"options\"", TestGame.Screen());
	}

	[Fact]
	public void InGameMenuReturnClosesItAndItsOptionsOpenTheOptions()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.StartInSpace();
		TestGame.Play("key Escape", "wait 30");
		TestGame.Play(TestGame.Over("Return"), "click", "wait 10");
		Assert.DoesNotContain("\"Quit\"", TestGame.Screen());
		TestGame.Play("key Escape", "wait 30");
		TestGame.Play(TestGame.Over("options"), "click", "wait 10");
		Assert.Contains("MUSIC VOLUME", TestGame.Screen());
	}
}
