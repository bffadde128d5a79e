using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>
/// New Game without t=1: the intro scenes, then the tutorial on the home planet (sakari_home) with its
/// objective window.
/// </summary>
public class TutorialTests
{
	static readonly string[] ToMenu = { "wait 30", "key Space", "wait 30", "key Space", "wait 30", "key Space", "wait 2", "key Space", "wait 60", "key Return", "wait 40" };

	// The objective window wraps its text with line breaks after spaces; without them it reads as written.
	static string Objective()
	{
		return TestGame.Screen().Replace("\\n", string.Empty);
	}

	static string MouseAt(FNode node, float dx, float dy)
	{
		Vector2 p = node.LocalToScreen(new Vector2(dx, dy));
		return "mouse " + Math.Round(p.x).ToString(CultureInfo.InvariantCulture) + " " + Math.Round(p.y).ToString(CultureInfo.InvariantCulture);
	}

	// A dialogue choice label starts at its position; the click goes a little inside it.
	static void ClickChoice(string text)
	{
		string found = Program.FindText(text);
		Assert.Contains(text, found);
		string[] words = found.Trim().Split(' ');
		float x = float.Parse(words[words.Length - 2], CultureInfo.InvariantCulture) + 20f;
		TestGame.Play("mouse " + x.ToString(CultureInfo.InvariantCulture) + " " + words[words.Length - 1], "click", "mouse 512 384");
	}

	[Fact]
	public void NewGamePlaysEveryIntroSceneInTurnOnClicks()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.Start(ToMenu);
		TestGame.Play("mouse 512 400", "click", "wait 300");
		Assert.Contains("Press [ESC] to skip", TestGame.Screen());
		Assert.Contains("Space. A vast and dangerous abyss...\\n(click to continue)", TestGame.Screen());
		List<string> scenes = new List<string> { "Intro_Stars" };
		for (int i = 0; i < 16 && SceneManager.currentScene is not PlanetManager; i++)
		{
			TestGame.Play("click", "wait 300");
			string scene = SceneManager.currentScene.GetType().Name;
			if (scene != scenes[scenes.Count - 1])
			{
				scenes.Add(scene);
			}
		}
		Assert.Equal(8, scenes.Count);
		Assert.Equal(new[] { "Intro_Stars", "Intro_oldEmpire", "Intro_Liberated", "Intro_Station" }, scenes.GetRange(0, 4));
		Assert.Equal(new[] { "Intro_Tradeco", "Intro_TV", "PlanetManager" }, scenes.GetRange(5, 3));
		Assert.Equal(4, StatsAndModiferManager.lastSaveUsed);
	}

	[Fact]
	public void HomePlanetObjectivesFollowEachOtherAndBoardingTakesOffToSpace()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.Start(ToMenu);
		TestGame.Play("mouse 512 400", "click", "wait 200", "key Escape", "wait 300");
		Assert.Contains("scene: Intro_TV", TestGame.Screen());
		Assert.Contains("A new passion is now lit within human hearts.", TestGame.Screen());
		TestGame.Play("click", "wait 700");
		Assert.Contains("scene: PlanetManager", TestGame.Screen());
		Assert.Contains("Time for this sentient to begin its journey. Select the human watching TV with left mouse click, or hit tab", Objective());

		Crewmen human = CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1);
		TestGame.Play("key Tab", "wait 250");
		Assert.True(human.isSelected);
		Assert.Contains("Move the human away from the TV with a right click", Objective());

		TestGame.Play(MouseAt(TutorialManager.GetArrows()[0], 0, 0), "rclick", "mouse 512 384", "wait 250");
		Assert.Contains("Explore the house, and then go find the human's roommate.", Objective());

		PlanetLevel level = PlanetManager.getLevel();
		TestGame.Play(MouseAt(level.area.map, 400, human.y), "rclick", "mouse 512 384", "wait 400");
		Assert.Contains("You'll need to find some work. Maybe some of the locals have chores that need to be done?", Objective());

		NPC captain = level.GetNPCById("introcapt");
		NPC roommate = level.area.npcs.Find(n => n != captain);
		TestGame.Play(MouseAt(roommate, 0, 0), "rclick", "mouse 512 384", "wait 200");
		ClickChoice("> I will go and ask.");
		TestGame.Play("wait 100");
		Assert.Equal(2, StatsAndModiferManager.getPlanetZoneLevel("Sakari"));
		ClickChoice("> Thanks.");
		TestGame.Play("wait 300");
		Assert.Contains("You can control both your drone copter and crewmen by holding left click, and dragging a box around them.", Objective());

		Crewmen copter = CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 2);
		Assert.Equal("dronecopter", copter.race);
		Vector2 a = human.LocalToScreen(Vector2.zero);
		Vector2 b = copter.LocalToScreen(Vector2.zero);
		string from = "mouse " + Math.Round(Mathf.Min(a.x, b.x) - 40) + " " + Math.Round(Mathf.Max(a.y, b.y) + 40);
		string to = "mouse " + Math.Round(Mathf.Max(a.x, b.x) + 40) + " " + Math.Round(Mathf.Min(a.y, b.y) - 40);
		TestGame.Play(from, "hold Mouse0", "wait 10", to, "wait 5", "release Mouse0", "mouse 512 384", "wait 60");
		Assert.Equal(2, CrewmenManager.getSelectedCrewmen().Count);
		Assert.DoesNotContain("dragging a box", Objective());

		TestGame.Play(MouseAt(captain, 0, 0), "rclick", "mouse 512 384", "wait 200");
		ClickChoice("> I can work. Sign me up.");
		TestGame.Play("wait 100");
		ClickChoice("> On my way.");
		TestGame.Play("wait 300");
		Assert.Equal(5, StatsAndModiferManager.getPlanetZoneLevel("Sakari"));
		Assert.Contains("Place selected crewmen in front of ship,  Right click inside ship to board. Board your crewmen and drone", Objective());

		// Both stand in front of the ship: a right click on the ship's lower deck boards them, and the last two
		// aboard take off.
		Ship ship = PlanetManager.getship();
		TMXTile deck = ship.background.tiles[0];
		foreach (TMXTile tile in ship.background.tiles)
		{
			if (tile.y < deck.y || (tile.y == deck.y && tile.x < deck.x))
			{
				deck = tile;
			}
		}
		TestGame.Play(MouseAt(deck, 0, 0), "rclick", "mouse 512 384", "wait 30", MouseAt(deck, 0, 0), "rclick", "mouse 512 384", "wait 30");
		Assert.Equal(ship.map, human.container);
		Assert.Equal(ship.map, copter.container);
		Assert.True(WaitForSpace());
		Assert.Equal(1, TutorialManager.TutorialLevel());
		Assert.Contains("Have your crewmen rest by using a 'sleep tube'", Objective());
	}

	// The ship rises, the screen fades and the space scene is built.
	static bool WaitForSpace()
	{
		for (int i = 0; i < 150 && !(SceneManager.currentScene is SpaceManager); i++)
		{
			TestGame.Play("wait 20");
		}
		TestGame.Play("wait 400");
		return SceneManager.currentScene is SpaceManager;
	}

	// What a right click inside the ship does for a crewman who touches the hull: onto the ship's map, on its floor.
	static void Board(Crewmen crewman)
	{
		Ship ship = PlanetManager.getship();
		crewman.RemoveFromContainer();
		ship.map.AddChild(crewman);
		crewman.setTotallyAtPosition(ship.background.tiles[ship.background.tiles.Count - 2].GetPosition());
		crewman.clearPath();
		crewman.boarded = 2;
	}

	[Fact]
	public void InSpaceTheSleepTubeLessonLeadsToTheCriticalStations()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.Start(ToMenu);
		TestGame.Play("mouse 512 400", "click", "wait 200", "key Escape", "wait 300", "click", "wait 700");
		Crewmen human = CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1);
		// Put aboard as boarding does: the human alone aboard with the hires is enough for the automatic take-off.
		Board(human);
		Assert.True(WaitForSpace());
		Assert.Contains("Have your crewmen rest by using a 'sleep tube'", Objective());

		// The space scene is built from the save made at take-off, with new crewmen.
		human = CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1);
		// Up to tutorial level 3, Tab selects the human or clears the selection.
		TestGame.Play("key Tab", "wait 2");
		if (!human.isSelected)
		{
			TestGame.Play("key Tab", "wait 2");
		}
		Assert.True(human.isSelected);
		Stations sleep = ShipManager.getShipByIndex(0).getAllStations().Find(s => s.isSleep);
		// The tube is on the lower deck. A crewman on the upper one would need the elevator, which a 16-point
		// placeholder crewman never touches (its box stops just below the elevator's point), so the human
		// starts the lesson on the lower deck.
		human.setTotallyAtPosition(new Vector2(sleep.x - 48, 48));
		TestGame.Play("wait 10", MouseAt(sleep, 0, 0), "rclick", "mouse 512 384");
		for (int i = 0; i < 40 && !human.inUse; i++)
		{
			TestGame.Play("wait 20");
		}
		// Resting in the tube runs the lesson's countdown down; then the captain speaks and the next lesson starts.
		Assert.True(human.inUse);
		Assert.Equal(sleep.id, human.itemToUse);
		for (int i = 0; i < 100 && TutorialManager.TutorialLevel() < 2; i++)
		{
			TestGame.Play("wait 20");
		}
		TestGame.Play("wait 300");
		Assert.Equal(2, TutorialManager.TutorialLevel());
		Assert.Contains("Have your crewmen use one of the critical ship stations.", Objective());
	}
}
