using Xunit;

/// <summary>
/// Every player hull ShipGenerator makes has an interior map with rooms, and its save name makes it again.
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
}
