using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Screens that lay themselves out from their art's sizes, with the sizes the atlases' data files give
/// (Assets/Resources/Atlases/ui_space.txt, images_starships.txt): the fleet manager's drop, the energy meters'
/// "−", the HUD buttons' tooltips, the star map's window and boarding the landed ship.
/// </summary>
public class AtlasSizesTests
{
	[Fact]
	public void FleetManagerInstallsAStationDroppedOnTheFloorAndRefusesOneDroppedOnAWall()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.StartInSpace();
		Ship ship = ShipManager.getShipByIndex(0);
		TestGame.Play("key F", "wait 60");
		ShipTechnical tech = TestGame.Find<ShipTechnical>();
		// The drop's lower left corner picks the tile: a point inside the tile's lower left quarter.
		CRobject wall = tech.obstacles.Where(t => t.y > tech.background.Max(b => b.y)).OrderBy(t => t.x).ElementAt(4);
		TestGame.Drag(TestGame.Over("inv_nav1"), TestGame.Over(wall, 1f, 1f));
		Assert.Empty(ship.getAllStations());
		Assert.Contains(UIManager.GetInstance().getallInveotryItems(), i => i is CRINVnavigation_human_one);
		// The bottom floor row, fourth tile from the left wall.
		float bottom = tech.background.Min(t => t.y);
		CRobject floor = tech.background.Where(t => t.y == bottom).OrderBy(t => t.x).ElementAt(3);
		TestGame.Drag(TestGame.Over("inv_nav1"), TestGame.Over(floor, 1f, 1f));
		Assert.Contains("\"Installed Navigation\"", TestGame.Screen());
		Stations nav = Assert.Single(ship.getAllStations());
		// It stands on the hull's floor, where the crew walk.
		Assert.Equal(ship.background.tiles.Min(t => t.y), nav.y);
		Assert.Equal(ship.background.tiles.Where(t => t.y == nav.y).OrderBy(t => t.x).ElementAt(3).x, nav.x);
		Assert.DoesNotContain(UIManager.GetInstance().getallInveotryItems(), i => i is CRINVnavigation_human_one);
	}

	[Fact]
	public void EnergyMinusInsideTheWindowGivesBackWhatPlusTookAndNothingMore()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.StartInSpace();
		Ship ship = ShipManager.getShipByIndex(0);
		int pool = ship.currentEnergy;
		// The systems meter is the middle of the three.
		string plus = TestGame.Over("powerplusUP", 1);
		string minus = TestGame.Over("powernegUP", 1);
		Assert.True(int.Parse(minus.Split(' ')[1]) - 16 >= 0);
		TestGame.Play(plus, "click", "click", "wait 2", minus, "click", "wait 2");
		Assert.Equal(1, ship.systemEnergy);
		Assert.Equal(pool - 1, ship.currentEnergy);
		TestGame.Play(minus, "click", "click", "wait 2");
		Assert.Equal(0, ship.systemEnergy);
		Assert.Equal(pool, ship.currentEnergy);
	}

	[Fact]
	public void EachHudButtonShowsItsTooltip()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.StartInSpace();
		string[,] buttons = { { "cargobtnUP", "Inventory (I)" }, { "mapbtnUP", "Map (M)" }, { "fleetUP", "Fleet Manager (F)" }, { "crewBTNUP", "Crew Files (C)" }, { "logBTNUP", "Log (L)" }, { "saveBTNUP", "Save/load (esc)" } };
		for (int i = 0; i < buttons.GetLength(0); i++)
		{
			TestGame.Play(TestGame.Over(buttons[i, 0]), "wait 40");
			Assert.Contains("\"" + buttons[i, 1] + "\"", TestGame.Screen());
		}
	}

	[Fact]
	public void StarMapShowsTheNearStarsAndAClickOnOneSetsCourseButNotOneBelowTheWindow()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.StartInSpace();
		TestGame.Play("key M", "wait 200");
		CRStarSystem tradeCo = UIManager.GetInstance().getAllStars().First(s => s.name == "Trade Co");
		Assert.NotNull(tradeCo.container);
		// The clock, under the map's window.
		TestGame.Play(TestGame.Over("starmap_clock"), "click", "wait 10");
		Assert.False(UIManager.GetInstance().GetStarmap().courseSet());
		TestGame.Play(TestGame.Over(tradeCo), "click", "wait 10");
		Assert.True(UIManager.GetInstance().GetStarmap().courseSet());
		Assert.Equal("Trade Co", StarmapManager.currentDestination);
		Assert.Contains("\"Trade Co headquarters. \"", TestGame.Screen());
	}

	[Fact]
	public void ACrewmanInFrontOfTheLandedShipBoardsItAndOnePastItsSternDoesNot()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		PlanetLevel level = PlanetTests.LandAt("Trade Co", 1000);
		Ship ship = PlanetManager.getship();
		float front = level.area.map.OtherToLocal(ship.map, Vector2.zero).x;
		TMXTile inside = ship.background.tiles[ship.background.tiles.Count / 2];
		Crewmen far = PlanetTests.StandOnPlanet(level, 0, front + ship.map.mapWidth + 100f);
		TestGame.Play("wait 1", TestGame.Over(far), "click", "wait 1", TestGame.Over(inside), "rclick", "wait 2");
		Assert.Same(level.area.map, far.container);
		Crewmen near = PlanetTests.StandOnPlanet(level, 1, front + 40f);
		TestGame.Play("wait 1", TestGame.Over(near), "click", "wait 1", TestGame.Over(inside), "rclick", "wait 2");
		Assert.Same(ship.map, near.container);
	}
}
