using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Every player hull ShipGenerator makes has an interior map with rooms, and its save name makes it again;
/// a landed hull other than the starting corvette takes its crew back aboard; a cruiser's rooms lie inside its
/// outline in the fleet manager.
/// </summary>
public class ShipHullTests
{
	// The keys ShipGenerator.generateShipByString knows (saves hold them under shipType).
	static readonly string[] Keys =
	{
		"human_corvette_one", "human_corvette_two", "human_frigate_two", "anoa_corvette", "kaidun_corvette", "kursha_corvette",
		"kaidun_frigate", "kursha_frigate", "suna_corvette", "suna_frigate", "tutorial", "human_cruiser", "kursha_cruiser",
		"kaidun_cruiser", "suna_cruiser", "human_fighter1", "kursha_fighter", "anoa_fighter", "kaidun_fighter", "suna_fighter",
		"human_freighter", "spaceshuttle", "ship_bountyhunter",
	};

	// A save in the game's format at Station Paren: one crewman and the shipyard's Corvette II.
	const string Save = "<savedata><tutorialComplete>true</tutorialComplete><tutorialLevel>15</tutorialLevel><money>1000</money><crew>"
		+ "<crewman><id>c1</id><race>human</race><FirstName>Iris</FirstName><LastName>Cole</LastName><skin>tan</skin><gender>female</gender><hair>fblond</hair><health>30</health><healthOG>30</healthOG><x>184</x><y>40</y><fleetIndex>0</fleetIndex></crewman>"
		+ "</crew><starmap><maplevel>1</maplevel><CurrentSystem>Station Paren</CurrentSystem><starmapX>40</starmapX><starmapY>30</starmapY></starmap>"
		+ "<ships><ship><shipType>human_corvette_two</shipType><name>Corvette II</name><id>s1</id><shields>10</shields><armor>40</armor></ship></ships></savedata>";

	[Fact]
	public void EachHullBuildsItsInteriorWithRoomsAndItsSaveNameMakesTheSameHull()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.Start("wait 2");
		foreach (string key in Keys)
		{
			Ship ship = ShipGenerator.generateShipByString(key);
			Assert.True(ship != null, key);
			// As SpaceManager builds the fleet of a loaded game.
			ship.actuallyGenerateTheShip();
			Assert.True(ship.obstacles != null && ship.background != null, key);
			Assert.True(ship.getAllRooms().Count > 0, key + " has no rooms");
			Assert.Equal(key, ship.shipSaveName);
			Assert.IsType(ship.GetType(), ShipGenerator.generateShipByString(ship.shipSaveName));
		}
	}

	[Fact]
	public void ACrewmanWhoWalkedOutOfTheLandedCorvetteTwoBoardsAgainAndItTakesOff()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.LoadFromMenu(Save);
		// P, the docks and LAND.
		TestGame.Play("key P", "wait 90");
		TestGame.Play(TestGame.Over("dropzone"), "click", "wait 20");
		TestGame.Play(TestGame.Over("planetary_landBTNUP"), "click", "wait 700");
		Assert.True(PlanetManager.getInstance().landed);
		Ship ship = PlanetManager.getship();
		Crewmen iris = CrewmenManager.getCrewmanByIndex(0);
		Assert.Same(ship.map, iris.container);
		// Tab selects her; a right click on the docks takes her out, one in the hull takes her back.
		TestGame.Play("key Tab", "wait 20", "mouse 800 192", "rclick", "wait 300");
		Assert.Same(PlanetManager.getLevel().area.map, iris.container);
		TMXTile inside = ship.background.tiles[ship.background.tiles.Count / 2];
		TestGame.Play(TestGame.Over(inside), "rclick", "wait 300");
		Assert.Same(ship.map, iris.container);
		TestGame.Play("key O", "wait 60");
		Assert.DoesNotContain("want to take off?", TestGame.Screen());
		for (int i = 0; i < 100 && !(SceneManager.currentScene is SpaceManager); i++)
		{
			TestGame.Play("wait 20");
		}
		Assert.Contains("scene: SpaceManager", TestGame.Screen());
	}

	// That save at Trade Co with a Human Cruiser for the corvette and a navigation station in the cargo.
	static readonly string CruiserSave = Save.Replace("Station Paren", "Trade Co")
		.Replace("<shipType>human_corvette_two</shipType><name>Corvette II</name>", "<shipType>human_cruiser</shipType><name>Cruiser</name>")
		.Replace("</ships>", "</ships><inventoryItems><items><name>inventory_station_navigation_huaman_one</name><stack>1</stack></items></inventoryItems>");

	[Fact]
	public void TheFleetManagerDrawsTheCruisersRoomsOnScreenInsideItsOutlineAndAStationDroppedNearItsRightEndInstalls()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.LoadFromMenu(CruiserSave);
		TestGame.Play("key F", "wait 60");
		ShipTechnical tech = TestGame.Find<ShipTechnical>();
		// The outline is the hull image drawn at half scale around the view's centre.
		Vector2 low = tech.center.LocalToScreen(new Vector2(-tech.center.width / 2, -tech.center.height / 2));
		Vector2 high = tech.center.LocalToScreen(new Vector2(tech.center.width / 2, tech.center.height / 2));
		Assert.True(low.x >= 0 && low.y >= 0 && high.x <= Screen.width && high.y <= Screen.height);
		foreach (CRobject tile in tech.background.Concat(tech.obstacles))
		{
			Vector2 p = tile.LocalToScreen(Vector2.zero);
			Assert.True(p.x >= low.x && p.x <= high.x && p.y >= low.y && p.y <= high.y, p.ToString());
		}
		// The bottom floor row, third tile from the right wall.
		float bottom = tech.background.Min(t => t.y);
		CRobject floor = tech.background.Where(t => t.y == bottom).OrderByDescending(t => t.x).ElementAt(2);
		TestGame.Drag(TestGame.Over("inv_nav1"), TestGame.Over(floor, 1f, 1f));
		Assert.Contains("\"Installed Navigation\"", TestGame.Screen());
		Assert.Single(ShipManager.getShipByIndex(0).getAllStations());
	}
}
