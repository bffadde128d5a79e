using System.Linq;
using System.Xml;
using Xunit;

/// <summary>
/// Every level the star map lands on is made from its key and its TMX map builds as a planet level, with a
/// drop point on the map.
/// </summary>
public class LevelMapTests
{
	[Fact]
	public void EachLevelOfTheStarMapBuildsFromItsKeyWithADropPointOnTheMap()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.StartInSpace();
		// Landed at Trade Co as SSUI.land puts the fleet down, so the planet scene is there as for any level.
		PlanetManager.landOnPlanet(ShipManager.getShipByIndex(0), MasterItemGenerator.generatePlanetLevelByString("homebase"), UIManager.GetInstance().getCaptainsItems());
		SceneManager.switchToNewScene(PlanetManager.getInstance());
		TestGame.Play("wait 120");
		Assert.Contains("scene: PlanetManager", TestGame.Screen());

		XmlDocument starmap = new XmlDocument();
		starmap.Load("Assets/Resources/Levels/starmap.xml");
		string[] keys = starmap.GetElementsByTagName("levelToLoad").Cast<XmlNode>().Select(n => n.InnerText).Distinct().ToArray();
		Assert.Equal(61, keys.Length);
		Ship hull = new Ship_human_corvette_one();
		hull.actuallyGenerateTheShip();
		foreach (string key in keys)
		{
			PlanetMap map = MasterItemGenerator.generatePlanetLevelByString(key);
			Assert.True(map != null && map.saveString == key, key);
			// As PlanetManager.Initilize builds the level it lands on.
			new PlanetLevel().generateLevel(map, hull);
			Assert.True(map.obstacles != null && map.background != null, key);
			Assert.True(map.dropPoint.x > 0 && map.dropPoint.x < map.map.mapWidth && map.dropPoint.y > 0 && map.dropPoint.y < map.map.mapHeight, key + " drop point " + map.dropPoint);
		}
	}
}
