using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// A new game with the tutorial skipped, in space, and a fleet set up to fly and fight: the starting navigation,
/// tactical and scanner stations taken from the cargo and put on the hull's floor (as the fleet manager's install
/// does), a third crewman, one crewman at each station, and power as the energy meters' "+" give it.
/// </summary>
internal static class InSpace
{
	public static void Start()
	{
		TestGame.StartInSpace();
		// These tests set the fleet up 205 frames into the game.
		TestGame.Play("wait 65");
	}

	public static void Crew(int enginePower, bool gun)
	{
		Ship ship = ShipManager.getShipByIndex(0);
		CrewmenManager.addCrewmanToGame(CrewGenerator.generateRandomHuman());
		CRInventoryItem[] items = UIManager.GetInstance().getallInveotryItems().Where(i => i is CRINVnavigation_human_one || i is CRINVtactical_human_one || i is CRINVscanner_human_one).ToArray();
		for (int i = 0; i < items.Length; i++)
		{
			Stations station = MasterItemGenerator.GenerateStationByString(items[i].stringForItem());
			station.x = 40 + 32 * i;
			station.y = 32;
			ship.addStationToShip(station);
			IUI.removeItemFromTheInventory(items[i]);
		}
		// As presses on the systems meter's "+": a station takes one unit.
		ship.currentEnergy -= items.Length;
		ship.systemEnergy += items.Length;
		// As presses on the engine meter's "+".
		ship.currentEnergy -= enginePower;
		ship.engineEnergy += enginePower;
		if (gun)
		{
			ship.addGunToShip(MasterItemGenerator.generateShipGunByString("projectile_one"), 0);
			ship.currentEnergy -= 2;
			ship.weaponEnergy += 2;
		}
		List<Stations> stations = ship.getAllStations();
		for (int i = 0; i < stations.Count; i++)
		{
			CrewmenManager.getCrewmanByIndex(i).GoAndUseAStation(stations[i]);
		}
		// Crewmen wander off now and then; a free one is sent to a station nobody is heading for.
		for (int round = 0; round < 20 && stations.Any(s => !s.inUse); round++)
		{
			TestGame.Play("wait 60");
			foreach (Stations station in stations.Where(s => !s.inUse && s.user == string.Empty))
			{
				Crewmen free = CrewmenManager.getAllCrewmen().FirstOrDefault(c => !c.inUse && c.itemToUse == string.Empty);
				if (free != null)
				{
					free.GoAndUseAStation(station);
				}
			}
		}
		Assert.True(ship.getAllStations().All(s => s.inUse));
	}

	/// <summary>Over the first visible node the player's `find` reports, moved right by dx pixels.</summary>
	public static string Over(string find, int dx = 0)
	{
		string[] words = Program.FindText(find).Split('\n')[0].Trim().Split(' ');
		return "mouse " + (int.Parse(words[words.Length - 2]) + dx) + " " + words[words.Length - 1];
	}
}

/// <summary>
/// Star map travel (M), the system view and landing (P), and events on the way.
/// </summary>
public class StarMapTests
{
	static CRStarSystem Star(string name)
	{
		return UIManager.GetInstance().getAllStars().First(s => s.name == name);
	}

	static Vector2 Position()
	{
		return UIManager.GetInstance().GetStarmap().getStarmapPOS();
	}

	[Fact]
	public void CourseToTradeCoArrivesSavesAndLandsOnTheDropZonesLevel()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		InSpace.Start();
		InSpace.Crew(4, false);
		TestGame.Play("key M", "wait 20");
		Assert.Contains("-LOADING STARS-", TestGame.Screen());
		TestGame.Play("wait 150");
		Assert.DoesNotContain("-LOADING STARS-", TestGame.Screen());
		// Map level 1: the systems of starmap.xml up to level 1, Trade Co (level 0) among them.
		string[] shown = UIManager.GetInstance().getAllStars().Where(s => s.container != null).Select(s => s.name).ToArray();
		Assert.Equal(13, shown.Length);
		Assert.Contains("Trade Co", shown);
		Assert.DoesNotContain("Anoa", shown);
		// Five units out, so no encounter is rolled on the way.
		UIManager.GetInstance().GetStarmap().setStarmapPos(new Vector2(36, 27));
		TestGame.Play(TestGame.Over(Star("Trade Co")), "click", "wait 10");
		Assert.True(STUI.isTraveling());
		Assert.Contains("\"Spd: 1.2\"", TestGame.Screen());
		Assert.Contains("\"06\"", TestGame.Screen());
		TestGame.Play("wait 500");
		Assert.False(STUI.isTraveling());
		Assert.Equal("Trade Co", SaveDataManager.getCurrentSolarSystem());
		// The map goes up and the main view's detail panel has the welcome; P slides in the system view.
		TestGame.Play("key M", "wait 100");
		Assert.Contains("Arrived at Trade Co.", TestGame.Screen());
		TestGame.Play("key P", "wait 120");
		Assert.Contains("Select a landing site, and then press 'land'", TestGame.Screen());
		TestGame.Play(InSpace.Over("dropzone"), "click", "wait 5");
		Assert.True(SSUI.hasLevelSelected);
		TestGame.Play(InSpace.Over("planetary_landBTNUP"), "click", "wait 700");
		Assert.Contains("scene: PlanetManager", TestGame.Screen());
		Assert.Equal("homebase", PlanetManager.getLevel().area.saveString);
		// After the take-off the fleet is still at Trade Co, though no save slot holds data: P lists the drop zone.
		TestGame.Play("wait 60", "key O");
		for (int i = 0; i < 100 && !(SceneManager.currentScene is SpaceManager); i++)
		{
			TestGame.Play("wait 20");
		}
		TestGame.Play("wait 200", "key P", "wait 120");
		Assert.Contains("dropzone", Program.FindText("dropzone"));
	}

	[Fact]
	public void FlyingInHumanSpaceMeetsAHumanPatrol()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		InSpace.Start();
		InSpace.Crew(4, false);
		TestGame.Play("key M", "wait 170");
		// From the start to and fro between Sakari and Trenzalore, in the human territory; the first ships met
		// are a human patrol.
		string[] course = { "Sakari", "Trenzalore" };
		for (int i = 0, leg = 0; i < 1200 && !CombatManager.inCombat; i++)
		{
			if (!STUI.isTraveling())
			{
				TestGame.Play(TestGame.Over(Star(course[leg++ % 2])), "click");
			}
			TestGame.Play("wait 10");
		}
		Assert.True(CombatManager.inCombat);
		Assert.StartsWith("enemy_human", EnemyShipManager.getEnemyByIndex(0).GetType().Name, System.StringComparison.OrdinalIgnoreCase);
	}

	[Fact]
	public void WithoutEnginePowerTheCourseIsSetButTheFleetStaysAndTheMapWarns()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		InSpace.Start();
		InSpace.Crew(0, false);
		TestGame.Play("key M", "wait 170");
		TestGame.Play(TestGame.Over(Star("Trade Co")), "click", "wait 60");
		Assert.Contains("ENGINES NOT POWERED AND/OR NAVIGATION INACTIVE", TestGame.Screen());
		Assert.Contains("\"Spd: 0\"", TestGame.Screen());
		Assert.Equal(Vector2.zero, Position());
	}

	[Fact]
	public void WasdScrollsTheMapAndShiftClicksLayWaypointsFlownInOrder()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		InSpace.Start();
		InSpace.Crew(4, false);
		TestGame.Play("key M", "wait 170");
		// The map's origin, where the fleet starts: two pixels a unit.
		Vector2 origin = Star("Trade Co").container.LocalToScreen(Vector2.zero);
		TestGame.Play("mouse " + origin.x + " " + origin.y, "hold D", "wait 30", "release D");
		Assert.Contains("\"Coreward\"", TestGame.Screen());
		origin = Star("Trade Co").container.LocalToScreen(Vector2.zero);
		// Three units east, then three north of that, with LeftShift held; releasing it commits the route.
		TestGame.Play("hold LeftShift", "mouse " + (origin.x + 6) + " " + origin.y, "click", "mouse " + (origin.x + 6) + " " + (origin.y + 6), "click", "release LeftShift", "wait 260");
		Assert.True(Vector2.Distance(new Vector2(3, 0), Position()) < 0.5f, Position().ToString());
		TestGame.Play("wait 260");
		Assert.True(Vector2.Distance(new Vector2(3, 3), Position()) < 0.5f, Position().ToString());
	}

	[Fact]
	public void AnEventOnTheWayStopsTheFleetAndItsOptionGivesItsItem()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		InSpace.Start();
		InSpace.Crew(4, false);
		TestGame.Play("key M", "wait 170");
		// Wreckage on the course to Trade Co, as the event list has it.
		CRevent wreck = new CRevent
		{
			isTextEvent = true, eventTitle = "Wreckage", numberOfOptions = 2, eventSaveName = "wreckage1",
			eventText = "We've stumbled upon the wreckage of a rather large ship.",
			option1 = "Salvage", isGetItem = true, getItemOption = 1, thingToGenerate = "armorplates",
			option2 = "ignore", isLeave = true, leaveOPtion = 2,
			afterText1 = "We pulled some dynium plates from the hull (click anywhere to continue)",
		};
		EventMarker marker = new EventMarker();
		marker.setUnknownEvent(wreck);
		marker.SetPosition(new Vector2(36, 27));
		EventsManager.addSurroundingEvent(marker);
		UIManager.GetInstance().GetStarmap().setStarmapPos(new Vector2(30, 22.5f));
		TestGame.Play(TestGame.Over(Star("Trade Co")), "click", "wait 240");
		Assert.True(PUevent.IsActive());
		Assert.Contains("\"> Salvage\"", TestGame.Screen());
		Assert.Contains("\"> ignore\"", TestGame.Screen());
		Vector2 stopped = Position();
		TestGame.Play("wait 60");
		Assert.Equal(stopped, Position());
		TestGame.Play(InSpace.Over("> Salvage", 10), "click", "wait 120");
		Assert.Contains("dynium plates", TestGame.Screen());
		Assert.Contains(UIManager.GetInstance().getallInveotryItems(), i => i is INVarmorPlates);
		// Any click closes it (off the map, or the click would also set a course); the fleet flies on.
		TestGame.Play("mouse 10 10", "click", "wait 30");
		Assert.False(PUevent.IsActive() || EventsManager.hasEvent());
		Assert.True(STUI.isTraveling());
		TestGame.Play("key M", "wait 100");
		Assert.Contains("New items added to cargo", TestGame.Screen());
	}

	[Fact]
	public void EventOptionsPayDamageLeaveAndExploreLandsOnTheEventsLevel()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		InSpace.Start();
		Ship ship = ShipManager.getShipByIndex(0);
		EventsManager.setEvent(new CRevent { isTextEvent = true, eventTitle = "Cache", eventText = "A cache of coins.", option1 = "Take it", isGetMoney = true, moneyOption = 1, amountToDamage = 500, afterText1 = "Paid." });
		TestGame.Play("wait 30");
		TestGame.Play(InSpace.Over("> Take it", 10), "click", "wait 30", "mouse 10 10", "click", "wait 30");
		Assert.Equal(600, StatsAndModiferManager.getDY());
		EventsManager.setEvent(new CRevent { isTextEvent = true, eventTitle = "Munitions", eventText = "Old mines.", option1 = "Salvage", isDamagePlayer = true, damagePlayerOption = 1, amountToDamage = 30, afterText1 = "Boom." });
		TestGame.Play("wait 30");
		TestGame.Play(InSpace.Over("> Salvage", 10), "click", "wait 30", "mouse 10 10", "click", "wait 30");
		Assert.True(ship.armor < 40, ship.shields + " " + ship.armor);
		EventsManager.setEvent(new CRevent { isTextEvent = true, eventTitle = "Rock", eventText = "A rock.", option1 = "Land", option2 = "Leave", isLeave = true, leaveOPtion = 2, isDamagePlayer = true, damagePlayerOption = 1, amountToDamage = 30 });
		float hull = ship.armor;
		TestGame.Play("wait 30");
		TestGame.Play(InSpace.Over("> Leave", 10), "click", "wait 30");
		Assert.False(EventsManager.hasEvent());
		Assert.Equal(hull, ship.armor);
		CRevent asteroid = new CRevent();
		asteroid.setAsExplorable("Stray Asteroid", "It appears landable.", "asteroidFive", "asteroidFive");
		asteroid.option1 = "Board";
		asteroid.isExplore = true;
		asteroid.exploreOPtion = 1;
		EventsManager.setEvent(asteroid);
		TestGame.Play("wait 30");
		TestGame.Play(InSpace.Over("> Board", 10), "click", "wait 120");
		Assert.Contains("scene: PlanetManager", TestGame.Screen());
		Assert.Equal("asteroidFive", PlanetManager.getLevel().area.saveString);
	}
}
