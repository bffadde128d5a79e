using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// New Game without t=1: the intro scenes, then the tutorial on the home planet (sakari_home) with its
/// objective window, in space, and from Trenzalore on to Trade Co, where it completes.
/// </summary>
public class TutorialTests
{
	static readonly string[] ToMenu = { "wait 30", "key Space", "wait 30", "key Space", "wait 30", "key Space", "wait 2", "key Space", "wait 60", "key Return", "wait 40" };

	// The objective window wraps its text with line breaks after spaces; without them it reads as written.
	static string Objective()
	{
		return TestGame.Screen().Replace("\\n", string.Empty);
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

		TestGame.Play(TestGame.Over(TutorialManager.GetArrows()[0], 0, 0), "rclick", "mouse 512 384", "wait 250");
		Assert.Contains("Explore the house, and then go find the human's roommate.", Objective());

		PlanetLevel level = PlanetManager.getLevel();
		TestGame.Play(TestGame.Over(level.area.map, 400, human.y), "rclick", "mouse 512 384", "wait 400");
		Assert.Contains("You'll need to find some work. Maybe some of the locals have chores that need to be done?", Objective());

		NPC captain = level.GetNPCById("introcapt");
		NPC roommate = level.area.npcs.Find(n => n != captain);
		TestGame.Play(TestGame.Over(roommate, 0, 0), "rclick", "mouse 512 384", "wait 200");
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

		TestGame.Play(TestGame.Over(captain, 0, 0), "rclick", "mouse 512 384", "wait 200");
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
		TestGame.Play(TestGame.Over(deck, 0, 0), "rclick", "mouse 512 384", "wait 30", TestGame.Over(deck, 0, 0), "rclick", "mouse 512 384", "wait 30");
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
		TestGame.Play("wait 10", TestGame.Over(sleep, 0, 0), "rclick", "mouse 512 384");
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

	// The first choice ("> ...") of the open event, dialogue or hail.
	static void ChooseFirst()
	{
		TestGame.Play("wait 100");
		ClickChoice(Program.FindText("> ").Trim().Split('\n')[0].Split('"')[1]);
		TestGame.Play("wait 20");
	}

	static void Drag(string from, string to)
	{
		TestGame.Play(from, "hold Mouse0", "wait 5", to, "wait 5", to, "wait 5", "release Mouse0", "wait 2", "mouse 512 384", "wait 30");
	}

	// A save the game itself wrote (SaveDataManager.saveGameDataToNewFile, as the save screen does) in slot 1,
	// loaded from the main menu: Load Game, the slot (its captain's label), load.
	static void LoadSave(string file)
	{
		string dir = AppContext.BaseDirectory;
		while (!System.IO.File.Exists(System.IO.Path.Combine(dir, "Game.csproj")))
		{
			dir = System.IO.Path.GetDirectoryName(dir);
		}
		TestGame.LoadFromMenu(System.IO.File.ReadAllText(System.IO.Path.Combine(dir, "tests", "Game.Tests", file)));
	}

	// Selects the crewman and sends it to the station with a right click.
	static void Man(Crewmen crewman, Stations station)
	{
		TestGame.Play(TestGame.Over(crewman), "click", "wait 5");
		Assert.True(crewman.isSelected);
		TestGame.Play(TestGame.Over(station), "rclick", "mouse 512 384");
		TestGame.WaitUntil(() => crewman.inUse && crewman.itemToUse == station.id, 600);
	}

	[Fact]
	public void AfterTheProbeFightThePirateIsScannedWithTheGunsLeftOnAndTheLessonsGoOn()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		// From the save made at the star map lesson: the course to Trenzalore, then the probe fight's lessons.
		LoadSave("TutorialLevel3Save.xml");
		Assert.Contains("set course to 'Trenzalore'", Objective());
		TestGame.Play("key M", "wait 300");
		TestGame.Play(TestGame.Over(UIManager.GetInstance().getAllStars().Find(s => s.name == "Trenzalore")), "click", "wait 60");
		TestGame.WaitUntil(() => Objective().Contains("Find and assign a crewmen to the navigation station."));
		List<Stations> stations = ShipManager.getShipByIndex(0).getAllStations();
		Man(CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1), stations.Find(s => s.isNavigation));
		TestGame.WaitUntil(() => Objective().Contains("You can move around the combat screen below by right clicking."));
		// A click on the field clears the crew selection, so the right click moves the ship.
		TestGame.Play(TestGame.Over(CombatManager.GetPlayerByIndex(0), 10, 6), "click", "wait 5", "rclick", "mouse 512 384", "wait 60");
		TestGame.WaitUntil(() => Objective().Contains("Find and Assign a crewmen to the scanner station, then click the hostile icon"));
		Man(CrewmenManager.getCrewmanByIndex(4), stations.Find(s => s.isScanner));
		TestGame.Play(TestGame.Over(CombatManager.GetEnemyByIndex(0)), "click", "mouse 512 384");
		TestGame.WaitUntil(() => Objective().Contains("Find and Assign a crewmen to a tactical station, Then Swap guns below to 'on' to fire."));
		Man(CrewmenManager.getCrewmanByIndex(2), stations.Find(s => s.isTactical));
		TestGame.Play("key Alpha1", "wait 10", "key Alpha2");

		// The pirate's hail, then its lesson, read before the click while the guns stay on.
		TestGame.WaitUntil(() => Program.FindText("> Not a chance.").Length > 0);
		ClickChoice("> Not a chance.");
		TestGame.WaitUntil(() => Objective().Contains("Click the green enemy below to target it. Scanner is active, so you get a detailed scan right away."));
		TestGame.Play("wait 600", TestGame.Over(CombatManager.GetEnemyByIndex(0)), "click", "mouse 512 384");
		// The scan done, the guns lesson ("Your ship has a tactical station, ...") sees the guns on and hands over
		// to the next one at once.
		TestGame.WaitUntil(() => Objective().Contains("Your ship has a navigation station, so be sure to dodge bullets by right clicking the minimap below"), 600);
		Assert.True(EnemyShipManager.getEnemyByIndex(0).isScanned);
	}

	[Fact]
	public void AfterTrenzaloreTheLessonsRunToTradeCoAndCompleteTheTutorial()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		// Starts from the save the game itself wrote right after the take-off from Trenzalore, at tutorial level
		// 9: the lessons before it take the other tests' paths and would make this one slow.
		LoadSave("TutorialLevel9Save.xml");

		// Install the stations and guns from the fleet manager. The gun slots (the menu's points (36, 1.5), (56, 1.5)
		// with 16-point placeholders) show only while a gun is held, and the ship name label's click box, from the
		// placeholder menu size, covers their middle: the guns are dropped near the top of their slots.
		TestGame.WaitUntil(PUevent.IsActive);
		Assert.Contains("> Understood. Install inventory stations", TestGame.Screen());
		ChooseFirst();
		TestGame.Play(TestGame.Over(UIManager.GetInstance().GetMain().getButtons().shipmButton), "click", "wait 200");
		Assert.True(ShipMenu.active());
		CUIinv cargo = TestGame.Find<CUIinv>(ShipMenu.getShipMenu());
		Drag(TestGame.Over(cargo.items.Find(i => i.isEquipment())), TestGame.Over(ShipMenu.getShipMenu(), 36, 8.5f));
		Drag(TestGame.Over(cargo.items.Find(i => i.isEquipment() && i.numberInStack > 0)), TestGame.Over(ShipMenu.getShipMenu(), 56, 8.5f));
		Ship ship = ShipManager.getShipByIndex(0);
		Assert.Equal(2, Array.FindAll(ship.getGuns(), g => g != null).Length);
		for (int column = 9; ship.getAllStations().Count < 5 && column < 13; column++)
		{
			ShipTechnical tech = TestGame.Find<ShipTechnical>(ShipMenu.getShipMenu());
			float floor = tech.background.Min(t => t.y);
			CRobject tile = tech.background.Where(t => t.y == floor).OrderBy(t => t.x).ElementAt(column);
			CRInventoryItem item = cargo.items.Find(i => i.isaStation() && i.isVisible);
			Drag(TestGame.Over(item), TestGame.Over(tile, 1, 8));
		}
		Assert.Equal(5, ship.getAllStations().Count);
		TestGame.Play("key Escape");
		TestGame.WaitUntil(PUevent.IsActive);
		ChooseFirst();
		TestGame.WaitUntil(() => Objective().Contains("Add and remove power at the top left"));
		TestGame.Play(TestGame.Over("powerplusUP", 1), "click", "wait 2", "mouse 512 384");
		TestGame.WaitUntil(() => CommunicationsScreen.active());
		ChooseFirst();
		ChooseFirst();
		TestGame.Play("wait 100");
		Assert.Contains("You can set your course from the starmap.", Objective());

		// Course to Trade Co: engines powered and the navigation station manned.
		TestGame.Play("key M", "wait 120");
		TestGame.Play(TestGame.Over(UIManager.GetInstance().getAllStars().Find(s => s.name == "Trade Co")), "click", "wait 60", "key M", "wait 60");
		TestGame.Play(TestGame.Over("powerplusUP", 0), "click", "wait 20", "click", "wait 2", "mouse 512 384");
		Crewmen ada = CrewmenManager.getCrewmanByIndex(0);
		TestGame.Play(TestGame.Over(ada), "click", "wait 5", TestGame.Over(ship.getAllStations().Find(s => s.isNavigation)), "rclick", "mouse 512 384");
		TestGame.WaitUntil(() => STUI.isTraveling());
		TestGame.WaitUntil(() => Objective().Contains("Manage crew from the crew menu."));
		TestGame.Play(TestGame.Over(UIManager.GetInstance().GetMain().getButtons().crewButton), "click", "wait 2", "mouse 512 384");
		TestGame.WaitUntil(() => TutorialManager.TutorialLevel() == 13 && CombatManager.inCombat);
		TestGame.Play("key Escape", "wait 60");

		// Two pirate fighters, in tactical pause: target one, man tactical, power the guns, unpause, guns on.
		TestGame.WaitUntil(() => Objective().Contains("Paused! Click an enemy below to fire on."));
		TestGame.Play(TestGame.Over(CombatManager.GetEnemyByIndex(0)), "click", "wait 2", "mouse 512 384");
		TestGame.WaitUntil(() => Objective().Contains("Tactical pause allows you to issue orders during high stress."), 200);
		TestGame.Play(TestGame.Over(ada), "click", "wait 5", TestGame.Over(ship.getAllStations().Find(s => s.isTactical)), "rclick", "mouse 512 384", "wait 5");
		TestGame.Play(TestGame.Over("powerplusUP", 2), "click", "wait 20", "click", "wait 20", "click", "wait 2", "mouse 512 384");
		TestGame.Play(TestGame.Over("pauseBTNUP"), "click", "wait 2", "mouse 512 384");
		TestGame.WaitUntil(() => ada.inUse);
		// The keys, as the gun slots' auto buttons sit under the placeholder flee button.
		TestGame.Play("key Alpha1", "wait 10", "key Alpha2", "wait 10");
		for (int i = 0; i < 300 && TutorialManager.TutorialLevel() < 14; i++)
		{
			TestGame.Play("wait 20");
			if (Objective().Contains("Click an enemy"))
			{
				int e = EnemyShipManager.getEnemyByIndex(0).dead ? 1 : 0;
				TestGame.Play(TestGame.Over(CombatManager.GetEnemyByIndex(e)), "click", "wait 2", "mouse 512 384");
			}
		}
		Assert.Equal(14, TutorialManager.TutorialLevel());

		// Leave the wreckage, fly on, and at Trade Co land at the headquarters.
		TestGame.Play("key X", "wait 200", TestGame.Over(ada), "click", "wait 5", TestGame.Over(ship.getAllStations().Find(s => s.isNavigation)), "rclick", "mouse 512 384");
		TestGame.WaitUntil(() => StarmapManager.atPlanet && StarmapManager.currentPlanet == "Trade Co", 20000);
		TestGame.WaitUntil(() => Objective().Contains("transfer it to your 'away mission cargo' so you can sell it at this planet."), 600);
		TestGame.Play(TestGame.Over("solarsystemBTNUP"), "click", "wait 200");
		TestGame.Play(TestGame.Over("dropzone"), "click", "wait 30");
		TestGame.Play(TestGame.Over("planetary_landBTNUP"), "click");
		TestGame.WaitUntil(() => SceneManager.currentScene is PlanetManager);
		TestGame.Play("wait 200");
		Assert.Equal(15, TutorialManager.TutorialLevel());
		Assert.Contains("You can disembark crewmen", TestGame.Screen());
		ChooseFirst();

		// The trader at the far end: the view scrolls there. Then back aboard, and off.
		PlanetLevel level = PlanetManager.getLevel();
		ada = CrewmenManager.getCrewmanByIndex(0);
		TestGame.Play(TestGame.Over(ada), "click", "wait 5", "hold D", "wait 60", "release D");
		NPC trader = level.GetNPCById("hqbuysell");
		// A right click outside the ship disembarks and walks; one on the trader then trades.
		TestGame.Play(TestGame.Over(level.area.map, trader.x - 48, trader.y), "rclick", "mouse 512 384", "wait 400");
		TestGame.Play(TestGame.Over(trader), "rclick", "mouse 512 384");
		TestGame.WaitUntil(PUtrade.active);
		Assert.True(TutorialManager.usedTrade);
		Ship hull = PlanetManager.getship();
		TMXTile deck = hull.background.tiles.OrderBy(t => t.y).ThenBy(t => t.x).First();
		TestGame.Play("key Escape", "wait 30", "hold A", "wait 60", "release A");
		TestGame.Play(TestGame.Over(hull.map, 20, 40), "rclick", "mouse 512 384", "wait 400");
		TestGame.Play(TestGame.Over(deck), "rclick", "mouse 512 384");
		TestGame.WaitUntil(() => ada.container == hull.map);
		TestGame.Play("wait 60", "key O");
		TestGame.WaitUntil(() => SceneManager.currentScene is SpaceManager);
		TestGame.Play("wait 100");
		Assert.True(TutorialManager.TutorialComplete());
		Assert.DoesNotContain("t=1", System.IO.File.ReadAllText("Assets/Resources/PlayerPrefs/settings.txt"));

		// The next start of the space scene, after landing again and taking off, unlocks skipping the tutorial.
		TestGame.Play(TestGame.Over("solarsystemBTNUP"), "click", "wait 200");
		TestGame.Play(TestGame.Over("dropzone"), "click", "wait 30");
		TestGame.Play(TestGame.Over("planetary_landBTNUP"), "click");
		TestGame.WaitUntil(() => SceneManager.currentScene is PlanetManager && PlanetManager.getInstance().landed);
		TestGame.Play("wait 60", "key O");
		TestGame.WaitUntil(() => SceneManager.currentScene is SpaceManager);
		Assert.Contains("t=1", System.IO.File.ReadAllText("Assets/Resources/PlayerPrefs/settings.txt"));
	}
}
