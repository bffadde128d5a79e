using System;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// New Game with the tutorial skipped (t=1 in settings.txt): the "Skip tutorial?" prompt and SpaceManager(true).
/// </summary>
public class NewGameSkipTutorialTests
{
	static void StartWithSkippableTutorial()
	{
		TestGame.Start();
		File.WriteAllText("Assets/Resources/PlayerPrefs/settings.txt", "w=1024 h=768 s=10 m=10 f=0 l=0 i=0 e=1 p=1 t=1");
		// The scene is loaded again, as Application.LoadLevel does, so SceneManager reads the settings.
		Program.BuildScene();
		TestGame.Play(TestGame.ToMenu);
		TestGame.Play("mouse 512 400", "click", "wait 10");
		Assert.Contains("Skip tutorial?", TestGame.Screen());
	}

	[Fact]
	public void YesStartsInSpaceWithTheCorvetteTwoCrewAndHundredDy()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		StartWithSkippableTutorial();
		TestGame.Play(TestGame.Over("yesBTN"), "click", "wait 120");
		Assert.Contains("scene: SpaceManager", TestGame.Screen());
		Assert.Contains("Bootup initiated", TestGame.Screen());
		Assert.Equal(100, StatsAndModiferManager.getDY());
		Assert.IsType<Ship_human_corvette_one>(Assert.Single(ShipManager.getAllShips()));
		Assert.Equal(2, CrewmenManager.getAllCrewmen().Count);
		Assert.True(TutorialManager.TutorialComplete());
		Assert.Equal(1, StatsAndModiferManager.GetQuestItems()[21]);
		// On a fresh install (no save in any slot) the hold still has room for all eight starting items; the two
		// projectile guns stack.
		Assert.Equal(new[] { "CRINVfood_human_one 1", "CRINVnavigation_human_one 1", "CRINVprojectile_human_one 2", "CRINVscanner_human_one 1",
			"CRINVsleep_human_one 1", "CRINVtactical_human_one 1", "INVgun_needlepistol 1" },
			IUI.getallitems().Select(item => item.GetType().Name + " " + item.numberInStack).OrderBy(name => name, StringComparer.Ordinal));
	}

	[Fact]
	public void EscapeCancelsThePromptAndNoPlaysTheIntro()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		StartWithSkippableTutorial();
		TestGame.Play("key Escape", "wait 5");
		Assert.DoesNotContain("Skip tutorial?", TestGame.Screen());
		Assert.Contains("scene: TitleScreen", TestGame.Screen());
		TestGame.Play("mouse 512 400", "click", "wait 10");
		TestGame.Play(TestGame.Over("noBTN"), "click", "wait 30");
		Assert.Contains("scene: Intro_Stars", TestGame.Screen());
	}
}
