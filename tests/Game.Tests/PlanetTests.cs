using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Planet exploration on Trade Co's homebase: a save at Trade Co is loaded, P opens the system view, the
/// drop zone and LAND put the fleet down, then the rules of trade, pick-up and combat.
/// </summary>
public class PlanetTests
{
	// A save in the game's format: two crewmen and the starting corvette, at a star system (Trade Co here).
	const string Save = "<savedata><tutorialComplete>true</tutorialComplete><tutorialLevel>15</tutorialLevel><money>1000</money><crew>"
		+ "<crewman><id>c1</id><race>human</race><FirstName>Iris</FirstName><LastName>Cole</LastName><skin>tan</skin><gender>female</gender><hair>fblond</hair><health>30</health><healthOG>30</healthOG><x>184</x><y>40</y><fleetIndex>0</fleetIndex></crewman>"
		+ "<crewman><id>c2</id><race>human</race><FirstName>Rose</FirstName><LastName>Banks</LastName><skin>tan</skin><gender>female</gender><hair>fbrown</hair><health>30</health><healthOG>30</healthOG><x>216</x><y>40</y><fleetIndex>0</fleetIndex></crewman>"
		+ "</crew><starmap><maplevel>1</maplevel><CurrentSystem>Trade Co</CurrentSystem><starmapX>40</starmapX><starmapY>30</starmapY></starmap>"
		+ "<ships><ship><shipType>human_corvette_one</shipType><name>Human Corvette</name><id>s1</id><shields>10</shields><armor>40</armor></ship></ships></savedata>";

	/// <summary>
	/// Loads that save (with that money and the corvette's armor) from the main menu (Load Game, slot 1, load),
	/// then P, the system's first drop zone and LAND.
	/// </summary>
	public static PlanetLevel LandAt(string system, int money, int armor = 40)
	{
		TestGame.LoadFromMenu(Save.Replace("Trade Co", system).Replace("<money>1000<", "<money>" + money + "<").Replace("<armor>40<", "<armor>" + armor + "<"));
		return Land();
	}

	/// <summary>From space with a game loaded: P, the system's first drop zone and LAND.</summary>
	public static PlanetLevel Land()
	{
		TestGame.Play("key P", "wait 90", "mouse 472 520", "click", "wait 20");
		Assert.Contains("\"LAND\"", TestGame.Screen());
		TestGame.Play("mouse 872 224", "click", "wait 700");
		Assert.Contains("scene: PlanetManager", TestGame.Screen());
		Assert.True(PlanetManager.getInstance().landed);
		return PlanetManager.getLevel();
	}

	static PlanetLevel LandAtHomebase()
	{
		PlanetLevel level = LandAt("Trade Co", 1000);
		Assert.Equal("homebase", level.area.saveString);
		return level;
	}

	static void ClickAt(FNode node, float localX, float localY)
	{
		Vector2 p = node.LocalToScreen(new Vector2(localX, localY));
		TestGame.Play("mouse " + Mathf.Floor(p.x) + " " + Mathf.Floor(p.y), "click", "wait 5");
	}

	// The index-th visible row of the trade list, top first.
	static BuySellobject Row(FContainer window, int index)
	{
		return Enumerable.Range(0, window.GetChildCount()).Select(window.GetChildAt).OfType<BuySellobject>().Where(r => r.isVisible).OrderByDescending(r => r.y).ElementAt(index);
	}

	/// <summary>Takes a crewman out of the ship and stands it on the planet at x.</summary>
	public static Crewmen StandOnPlanet(PlanetLevel level, int index, float x)
	{
		Crewmen c = CrewmenManager.getCrewmanByIndex(index);
		c.RemoveFromContainer();
		level.area.map.AddChild(c);
		c.setTotallyAtPosition(new Vector2(x, 32));
		c.setPlanetOptions();
		return c;
	}

	[Fact]
	public void TraderSellsWhatIsAffordableRefusesWhatIsNotAndBuysBack()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		PlanetLevel level = LandAtHomebase();
		NPC trader = level.area.npcs.Find(n => n.isTrader);
		PUtrade.display(level.area.map, trader.GetPosition(), trader.getStock(), trader, 0f);
		CRobject window = PUtrade.getInstance();
		TestGame.Play("wait 5");
		// The rows, top first: the shotgun ($3000) third, armor plates ($300) fourth; each is clicked at
		// the left end of its row, then the buy button.
		ClickAt(Row(window, 3), 2, 0);
		TestGame.Play(TestGame.Over("buyBTN"), "click", "wait 5");
		Assert.Equal(700, StatsAndModiferManager.getDY());
		Assert.Equal("armorplates", Assert.Single(PUIcargo.getAllItems()).saveName);
		// The click after a buy only clears the hold on the selection; then the shotgun, too dear.
		ClickAt(Row(window, 2), 2, 0);
		ClickAt(Row(window, 2), 2, 0);
		TestGame.Play(TestGame.Over("buyBTN"), "click", "wait 5");
		Assert.Equal(700, StatsAndModiferManager.getDY());
		Assert.Single(PUIcargo.getAllItems());
		// The Inventory tab lists the mission cargo; the plates go back for their sale price.
		TestGame.Play(TestGame.Over("Inventory"), "click", "wait 5");
		ClickAt(Row(window, 0), 2, 0);
		TestGame.Play(TestGame.Over("sellBTN"), "click", "wait 5");
		Assert.True(StatsAndModiferManager.getDY() > 700);
		Assert.Empty(PUIcargo.getAllItems());
	}

	[Fact]
	public void CrewmanPicksUpTheDroppedItemAndHarvestsTheOre()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		PlanetLevel level = LandAtHomebase();
		DroppableItem pack = level.area.dropItems.Find(d => d is DROPhealthpack20);
		Crewmen rose = StandOnPlanet(level, 1, pack.x);
		TestGame.Play("wait 60");
		Assert.Equal("healthpack20", Assert.Single(rose.items).saveName);
		Assert.DoesNotContain(pack, level.area.dropItems);
		// A crewman carries one item, so the empty-handed one harvests, with the robot sent far off.
		PlanetEnemyManager.GetAllEnemies()[0].setEnemyAtExactSpot(new Vector2(960, 32));
		ResourceNode ore = level.getAllResources()[0];
		Crewmen iris = StandOnPlanet(level, 0, ore.x + 20);
		TestGame.Play("wait 5");
		iris.goAndUseResourceNode(ore);
		TestGame.Play("wait 600");
		Assert.Equal("inventory_ore", Assert.Single(iris.items).saveName);
		Assert.Empty(level.getAllResources());
	}

	[Fact]
	public void AHealthPackPickedUpInGatherModeReachesTheAwayCargo()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		LandAtHomebase();
		// Rose (brown hair) is selected, the view scrolls right to the pack, a right click takes her off the ship
		// and the next one onto the pack; with H she carries it back to the ship.
		TestGame.Play(TestGame.Over("fbrown"), "click", "wait 5", "hold D", "wait 30", "release D", "wait 5");
		TestGame.Play(TestGame.Over("drop_healthpack"), "rclick", "wait 2", "mouse 512 400", "wait 30");
		TestGame.Play(TestGame.Over("drop_healthpack"), "rclick", "wait 2", "mouse 512 400", "wait 200", "key H", "wait 400");
		Assert.Contains("added an item", TestGame.Screen());
		Assert.Contains(PUIcargo.getAllItems(), i => i.saveName == "healthpack20");
	}

	[Fact]
	public void ShotsFromACrewmanOnTheFloorHurtTheEnemy()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		PlanetLevel level = LandAtHomebase();
		Enemy bot = PlanetEnemyManager.GetAllEnemies()[0];
		bot.setEnemyAtExactSpot(new Vector2(112, 32));
		Crewmen iris = StandOnPlanet(level, 0, 64);
		iris.swapGun(new NeedlePistol());
		iris.faceRight();
		TestGame.Play("wait 2");
		// The shot flies just above the floor, 48 px to the robot; it must not end in the floor tile.
		float before = bot.health;
		iris.shootGun(level.area.map);
		TestGame.Play("wait 12");
		Assert.True(bot.health < before);
	}

	[Fact]
	public void TheHudTakeOffButtonLiesOnTheScreenAndAClickLiftsTheFleetBackToSpace()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		LandAtHomebase();
		// The button is clicked where find shows it, which must be on the 1024x768 screen.
		string[] at = TestGame.Over("launchBTNUP").Split(' ');
		Assert.InRange(int.Parse(at[1]), 0, 1023);
		Assert.InRange(int.Parse(at[2]), 0, 767);
		TestGame.Play(TestGame.Over("launchBTNUP"), "click", "wait 1200");
		Assert.Contains("scene: SpaceManager", TestGame.Screen());
	}

	[Fact]
	public void TheShipyardRepairsTenArmorForEightyAndTheRestForFivePerPoint()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		PlanetLevel level = LandAt("Trade Co", 1000, 20);
		// The crew walk out onto the docks, then to the shipyard; its repairs tab, the corvette's card.
		TestGame.Play("key Tab", "wait 20", "mouse 800 192", "rclick", "wait 300");
		TestGame.Play(TestGame.Over(level.area.npcs.Find(n => n.isShipyard)), "rclick", "wait 400");
		TestGame.Play(TestGame.Over("repairs"), "click", "wait 120");
		TestGame.Play(TestGame.Over("shipfile"), "click", "wait 20");
		Ship ship = ShipManager.getShipByIndex(0);
		TestGame.Play(TestGame.Over("repairscreenBTN"), "click", "wait 30");
		Assert.Equal(30, ship.armor);
		Assert.Equal(922, StatsAndModiferManager.getDY());
		Assert.Contains("\"repair all armor - $50\"", TestGame.Screen());
		TestGame.Play(TestGame.Over("repairscreenBTN", 1), "click", "wait 30");
		Assert.Equal(40, ship.armor);
		Assert.Equal(872, StatsAndModiferManager.getDY());
		Assert.Contains("\"repaired 10 armor\"", TestGame.Screen());
	}

	[Fact]
	public void TheHudsRightArrowPassesOverTheCaptainOnAnotherShipToTheLastCrewman()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		// The captain, Iris, flies the second corvette; Rose and Ann are on the first, which lands.
		TestGame.LoadFromMenu(Save.Replace("<fleetIndex>0</fleetIndex></crewman><crewman><id>c2", "<fleetIndex>1</fleetIndex></crewman><crewman><id>c2")
			.Replace("</crewman></crew>", "</crewman><crewman><id>c3</id><race>human</race><FirstName>Ann</FirstName><LastName>Reed</LastName><skin>tan</skin><gender>female</gender><hair>fblond</hair><health>30</health><healthOG>30</healthOG><x>248</x><y>40</y><fleetIndex>0</fleetIndex></crewman></crew>")
			.Replace("</ship></ships>", "</ship><ship><shipType>human_corvette_one</shipType><name>Second Corvette</name><id>s2</id><shields>10</shields><armor>40</armor></ship></ships>"));
		Land();
		// Rose (brown hair) is selected; the HUD's right arrow goes down the crew list past Iris, round to Ann.
		TestGame.Play(TestGame.Over("fbrown"), "click", "wait 5");
		Assert.Contains("\"Rose Banks\"", TestGame.Screen());
		TestGame.Play(TestGame.Over("rightFileBTN"), "click", "wait 5");
		Assert.Contains("\"Ann Reed\"", TestGame.Screen());
		Assert.Equal("Ann", Assert.Single(CrewmenManager.getSelectedCrewmen()).firstName);
	}

	[Fact]
	public void TheSrillAugmentIsRefusedForACrewmanWhoCannotTakeIt()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		// The first crewman is a Bashien, who can't take a Srill; the captain's cargo holds one, and it lands with the crew.
		TestGame.LoadFromMenu(Save.Replace("<race>human</race><FirstName>Iris", "<race>bashien</race><FirstName>Iris")
			.Replace("</ships>", "</ships><captainItems><items><name>inventory_krill</name><stack>1</stack></items></captainItems>"));
		Land();
		Crewmen iris = CrewmenManager.getCrewmanByIndex(0);
		Assert.True(iris.nosrill);
		TestGame.Play("key I", "wait 90");
		PUIinventory files = TestGame.Find<PUIinventory>();
		CRInventoryItem srill = Assert.Single(PUIcargo.getAllItems(), i => i is INVkrill);
		TestGame.Drag(TestGame.Over(srill), TestGame.Over(TestGame.Find<CUIupgrades>(files)));
		// Dropped on the augments box it is refused: no install prompt, and it stays in the cargo.
		Assert.DoesNotContain("You can only use an", TestGame.Screen());
		Assert.Contains(srill, PUIcargo.getAllItems());
		Assert.Empty(iris.GetAllUpgrades());
	}

	[Fact]
	public void TheAgencyHiresTheSelectedCrewmanOnceAndTheHireButtonGoesWithHim()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		PlanetLevel level = LandAt("Trade Co", 5000);
		// The crew walk out onto the docks, then to the crew agency; it lists Bea Flint, then Adam Nash, at $400.
		TestGame.Play("key Tab", "wait 20", "mouse 800 192", "rclick", "wait 300");
		TestGame.Play(TestGame.Over(level.area.npcs.Find(n => n.isAgency)), "rclick", "wait 400");
		CRobject window = PUtrade.getInstance();
		ClickAt(Row(window, 0), 2, 0);
		TestGame.Play(TestGame.Over("buyBTN"), "click", "wait 5");
		Assert.Equal(4602, StatsAndModiferManager.getDY());
		Assert.Contains("Hired Bea Flint.", TestGame.Screen());
		// Bea has left the list and the buy button with her; a second click there hires no one.
		Assert.Empty(Program.FindText("buyBTN"));
		TestGame.Play("click", "wait 5");
		Assert.Equal(4602, StatsAndModiferManager.getDY());
		Assert.DoesNotContain("Hired Adam Nash", TestGame.Screen());
		Assert.Contains("\"Adam Nash\"", TestGame.Screen());
	}

	[Fact]
	public void TheOldNukeCanBeFoundInOttsTrenches()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		// A save whose crew have already met the trenches' war treasure, so the old nuke is the one event left.
		TestGame.LoadFromMenu(Save.Replace("<CurrentSystem>Trade Co</CurrentSystem>", "<CurrentSystem>Ott</CurrentSystem><events>wartreasure</events>"));
		Land();
		Assert.Equal("ott_trenches", PlanetManager.getLevel().area.saveString);
		Assert.Contains("\"Old Nuke\"", TestGame.Screen());
	}
}
