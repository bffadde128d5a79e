using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>
/// Ship and crew in space: crew orders, stations and power, cargo (I), crew files (C) and the fleet manager (F).
/// </summary>
public class ShipAndCrewTests
{
	static T Field<T>(object owner, string name)
	{
		return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
	}

	static FNode[] Children(FContainer container)
	{
		return Enumerable.Range(0, container.GetChildCount()).Select(container.GetChildAt).ToArray();
	}

	static CRInventoryItem Cargo<T>()
	{
		return UIManager.GetInstance().getallInveotryItems().First(i => i is T);
	}

	// A station item from the cargo goes on ship 0's floor as the fleet manager's InstallStation puts it (the drop
	// itself is tested in AtlasSizesTests).
	static Stations Install(Ship ship, CRInventoryItem item, int column)
	{
		Stations station = MasterItemGenerator.GenerateStationByString(item.stringForItem());
		float floor = ship.background.tiles.Min(t => t.y);
		station.SetPosition(ship.background.tiles.Where(t => t.y == floor).OrderBy(t => t.x).ElementAt(column).GetPosition());
		ship.addStationToShip(station);
		IUI.removeItemFromTheInventory(item);
		return station;
	}

	// A drop point on the crew file: its lower right corner, as with the placeholder art its box is mostly covered by the
	// page arrow.
	static string OnFile(CrewFile file)
	{
		return TestGame.Over(file, file.width / 2f - 1f, -file.height / 2f + 1f);
	}

	// A save in the game's format: four crewmen on the starting corvette, a second corvette and a shield augment in
	// the cargo, at Trade Co.
	const string FleetSave = "<savedata><tutorialComplete>true</tutorialComplete><tutorialLevel>15</tutorialLevel><money>1000</money><crew>"
		+ "<crewman><id>c1</id><race>human</race><FirstName>Ada</FirstName><LastName>Vance</LastName><skin>tan</skin><gender>female</gender><hair>fblond</hair><health>30</health><healthOG>30</healthOG><x>184</x><y>40</y><fleetIndex>0</fleetIndex></crewman>"
		+ "<crewman><id>c2</id><race>human</race><FirstName>Milo</FirstName><LastName>Reyes</LastName><skin>tan</skin><gender>male</gender><hair>brown</hair><health>30</health><healthOG>30</healthOG><x>200</x><y>40</y><fleetIndex>0</fleetIndex></crewman>"
		+ "<crewman><id>c3</id><race>human</race><FirstName>Jack</FirstName><LastName>Adler</LastName><skin>tan</skin><gender>male</gender><hair>brown</hair><health>30</health><healthOG>30</healthOG><x>216</x><y>40</y><fleetIndex>0</fleetIndex></crewman>"
		+ "<crewman><id>c4</id><race>human</race><FirstName>Dana</FirstName><LastName>Stone</LastName><skin>tan</skin><gender>female</gender><hair>fbrown</hair><health>30</health><healthOG>30</healthOG><x>232</x><y>40</y><fleetIndex>0</fleetIndex></crewman>"
		+ "</crew><starmap><maplevel>1</maplevel><CurrentSystem>Trade Co</CurrentSystem><starmapX>40</starmapX><starmapY>30</starmapY></starmap><ships>"
		+ "<ship><shipType>human_corvette_one</shipType><name>Human Corvette</name><id>s1</id><shields>10</shields><armor>40</armor></ship>"
		+ "<ship><shipType>human_corvette_one</shipType><name>Second Corvette</name><id>s2</id><shields>10</shields><armor>40</armor></ship>"
		+ "</ships><inventoryItems><items><name>inventory_shield</name><stack>1</stack></items></inventoryItems></savedata>";

	// From the main menu: Load Game, slot 1, load.
	static void LoadFleetSave()
	{
		TestGame.LoadFromMenu(FleetSave);
		Assert.Equal(4, CrewmenManager.getAllCrewmen().Count);
	}

	// A new game's single cargo pod holds four items (one more pod per ship comes only with a saved game in a slot),
	// so the items a test needs take the place of the starting stations.
	static void EmptyCargo()
	{
		foreach (CRInventoryItem item in UIManager.GetInstance().getallInveotryItems().ToList())
		{
			IUI.removeItemFromTheInventory(item);
		}
	}

	[Fact]
	public void CrewmanSentToAStationWorksItOnlyOnceTheSystemsHavePower()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.StartInSpace();
		Ship ship = ShipManager.getShipByIndex(0);
		Stations nav = Install(ship, Cargo<CRINVnavigation_human_one>(), 2);
		Crewmen crewman = CrewmenManager.getCrewmanByIndex(0);
		TestGame.Play("key Space", "wait 2");
		Assert.Contains("\"PAUSED\"", TestGame.Screen());
		// Tab picks everyone, then the first crewman.
		TestGame.Play("key Tab", "key Tab", TestGame.Over(nav), "rclick", "key Space", "wait 240");
		Assert.DoesNotContain("\"PAUSED\"", TestGame.Screen());
		// Unpowered: he walks there and is sent away.
		Assert.False(nav.isPowered() || nav.inUse || crewman.inUse);
		Assert.Equal("", crewman.itemToUse);
		// Four presses on the systems meter's "+" (the middle of the three meters).
		string systemsPlus = Program.FindText("powerplusUP").Split('\n')[1];
		string plus = "mouse " + string.Join(" ", systemsPlus.Trim().Split(' ').Skip(4));
		TestGame.Play(plus, "click", "click", "click", "click", "wait 2");
		Assert.Equal(4, ship.systemEnergy);
		Assert.Equal(8, ship.currentEnergy);
		Assert.True(nav.isPowered() && crewman.isSelected);
		TestGame.Play(TestGame.Over(nav), "rclick", "wait 240");
		Assert.True(nav.inUse && crewman.inUse);
		Assert.Equal(nav.id, crewman.itemToUse);
		Assert.Equal(crewman.id, nav.user);
	}

	[Fact]
	public void DragBoxAndTabSelectCrewHeldVSelectsNoneAndAnOrderIntoAWallStopsOnTheFloor()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.StartInSpace();
		Ship ship = ShipManager.getShipByIndex(0);
		Crewmen first = CrewmenManager.getCrewmanByIndex(0);
		Crewmen second = CrewmenManager.getCrewmanByIndex(1);
		TestGame.Play("key Space", "wait 2", TestGame.Over(first), "click");
		// The one under the pointer (the other may stand on the same spot).
		Crewmen picked = Assert.Single(CrewmenManager.getSelectedCrewmen());
		Assert.InRange(picked.x, first.x - 8f, first.x + 8f);
		// A box over the whole hull, from outside its walls.
		TestGame.Drag(TestGame.Over(ship.map, -16f, ship.map.mapHeight + 16f), TestGame.Over(ship.map, ship.map.mapWidth + 16f, -16f));
		Assert.True(first.isSelected && second.isSelected);
		// Tab: everyone, then one at a time.
		TestGame.Play("key Tab", "key Tab");
		Assert.True(first.isSelected && !second.isSelected);
		TestGame.Play("key Tab");
		Assert.True(!first.isSelected && second.isSelected);
		TestGame.Play("hold V", TestGame.Over(first), "click");
		Assert.Equal(0.2f, first.alpha);
		Assert.False(first.isSelected);
		TestGame.Play("release V");
		Assert.Equal(1f, first.alpha);
		// The top wall, above the middle of the hull: he goes to the floor below it.
		float floor = second.y;
		TestGame.Play(TestGame.Over(ship.map, ship.map.mapWidth / 2f, ship.map.mapHeight - 8f), "rclick", "key Space", "wait 300");
		Assert.Equal(floor, second.y, 0);
		Assert.InRange(second.x, ship.map.mapWidth / 2f - 16f, ship.map.mapWidth / 2f + 16f);
	}

	[Fact]
	public void CargoItemGoesToAwayMissionCargoShowsItsDescriptionAndIsJettisoned()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.StartInSpace();
		CRInventoryItem nav = Cargo<CRINVnavigation_human_one>();
		CRInventoryItem scanner = Cargo<CRINVscanner_human_one>();
		TestGame.Play("key I", "wait 90");
		IUIcaptains away = TestGame.Find<IUIcaptains>();
		Vector2 slot = Field<Vector2[]>(away, "slots")[0];
		TestGame.Drag(TestGame.Over(nav), TestGame.Over(away, slot.x, slot.y));
		Assert.Contains(nav, away.getItems());
		Assert.DoesNotContain(nav, UIManager.GetInstance().getallInveotryItems());
		TestGame.Play(TestGame.Over(scanner), "rclick", "wait 40");
		Assert.Contains("\"Scanner\"", TestGame.Screen());
		// The jettison button shows once an item is held.
		TestGame.Play(TestGame.Over(scanner), "hold Mouse0", "wait 3");
		TestGame.Play(TestGame.Over("jettison"), "wait 2", "release Mouse0", "wait 30");
		Assert.Contains("\"Jettision Scanner?\"", TestGame.Screen());
		TestGame.Play(TestGame.Over("yesBTN"), "click", "wait 30");
		Assert.Contains("\"Jettisoned Scanner\"", TestGame.Screen());
		Assert.DoesNotContain(scanner, UIManager.GetInstance().getallInveotryItems());
	}

	// The riot shield's description ends with a space; its last line is still shown.
	[Fact]
	public void CargoItemDescriptionEndingWithASpaceShowsItsLastLine()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.LoadFromMenu(FleetSave.Replace("inventory_shield", "inventory_gun_riotshield"));
		TestGame.Play("key I", "wait 90");
		TestGame.Play(TestGame.Over(Cargo<INVgun_riotshield>()), "rclick", "wait 300");
		Assert.Contains("\"Riot Shield\"", TestGame.Screen());
		Assert.Contains("enemys back.", TestGame.Screen());
	}

	[Fact]
	public void CrewFileEquipsArmourAndAGunTakesAnAugmentRenamesAndSetsTheCaptain()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.StartInSpace();
		EmptyCargo();
		UIManager.GetInstance().addItemToInventory(MasterItemGenerator.GenerateInventoryItemByString("inventory_armor_bounty_helmet"));
		UIManager.GetInstance().addItemToInventory(MasterItemGenerator.GenerateInventoryItemByString("inventory_gun_needlepistol"));
		UIManager.GetInstance().addItemToInventory(MasterItemGenerator.GenerateInventoryItemByString("inventory_hp20"));
		Crewmen crewman = CrewmenManager.getCrewmanByIndex(0);
		TestGame.Play("key C", "wait 90");
		CUI files = TestGame.Find<CUI>();
		string onFile = OnFile(TestGame.Find<CrewFile>(files));
		// The cargo strip is rebuilt after each drop.
		TestGame.Drag(TestGame.Over(TestGame.Find<CUIinv>(files).items.First(i => i.getIsArmor())), onFile);
		Assert.Equal("Experimental Human Helmet", crewman.headpeice.name);
		TestGame.Drag(TestGame.Over(TestGame.Find<CUIinv>(files).items.First(i => i is INVgun_needlepistol)), onFile);
		Assert.IsType<NeedlePistol>(crewman.getGun());
		TestGame.Drag(TestGame.Over(TestGame.Find<CUIinv>(files).items.First(i => i.isUpgrade)), TestGame.Over(TestGame.Find<CUIupgrades>(files)));
		Assert.Contains("\"You can only use an \"", TestGame.Screen());
		TestGame.Play(TestGame.Over("yesBTN"), "click", "wait 10");
		Assert.Single(crewman.GetAllUpgrades());
		Assert.Equal(20f, crewman.extraHP);
		// Rename: the first name, Return, the last name, Return; Escape leaves the name as it is. The file is
		// rebuilt after the augment.
		TestGame.Play(TestGame.Over(Field<FLabel>(TestGame.Find<CrewFile>(files), "NameLabel"), 4f, 0f), "click");
		TestGame.Play(Enumerable.Repeat("key Backspace", crewman.firstName.Length).ToArray());
		TestGame.Play("type Ada", "key Return");
		TestGame.Play(Enumerable.Repeat("key Backspace", crewman.lastName.Length).ToArray());
		TestGame.Play("type Lovelace", "key Return", "wait 2");
		Assert.Equal("Ada Lovelace", crewman.firstName + " " + crewman.lastName);
		TestGame.Play(TestGame.Over(Field<FLabel>(TestGame.Find<CrewFile>(files), "NameLabel"), 4f, 0f), "click", "type Zed", "key Escape", "wait 2");
		Assert.Equal("Ada Lovelace", crewman.firstName + " " + crewman.lastName);
		// Escape also closed the crew files. Back in, the next crewman's file, then "Set Captain": he becomes
		// crewman 0.
		Crewmen other = CrewmenManager.getCrewmanByIndex(1);
		TestGame.Play("wait 60", "key C", "wait 90");
		TestGame.Play(TestGame.Over("SPACErightFileBTN"), "click", "wait 10");
		TestGame.Play(TestGame.Over("setascaptain"), "click", "wait 10");
		Assert.Same(other, CrewmenManager.getCrewmanByIndex(0));
	}

	[Fact]
	public void FleetManagerUninstallsAStationFitsAGunRenamesTheShipAndMovesCrewToTheSecondShip()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.StartInSpace();
		Ship ship = ShipManager.getShipByIndex(0);
		Install(ship, Cargo<CRINVnavigation_human_one>(), 2);
		EmptyCargo();
		UIManager.GetInstance().addItemToInventory(MasterItemGenerator.GenerateInventoryItemByString("inventory_projectile_one"));
		Ship second = new Ship_human_corvette_one();
		second.actuallyGenerateTheShip();
		SceneManager.currentScene.AddChild(second);
		ShipManager.addAShipToFleet(second);
		TestGame.Play("key F", "wait 60");
		ShipMenu menu = TestGame.Find<ShipMenu>();
		TestGame.Drag(TestGame.Over(TestGame.Find<StationEntry>(menu)), TestGame.Over(TestGame.Find<CUIinv>(menu)));
		Assert.Empty(ship.getAllStations());
		Assert.Contains(UIManager.GetInstance().getallInveotryItems(), i => i is CRINVnavigation_human_one);
		Assert.Contains("\"Removed Navigation\"", TestGame.Screen());
		// Onto the first gun slot's centre.
		TestGame.Drag(TestGame.Over(TestGame.Find<CUIinv>(menu).items.First(i => i.isEquipment())), TestGame.Over(Field<System.Collections.Generic.List<CRobject>>(menu, "gunSpots")[0]));
		Assert.IsType<GUNprojectileClassOne>(ship.getGuns()[0]);
		FLabel name = Children(menu).OfType<FLabel>().First(l => l.text == ship.shipName);
		// On the name, clear of the ship arrow at its start.
		TestGame.Play(TestGame.Over(name, 40f, 0f), "click");
		TestGame.Play(Enumerable.Repeat("key Backspace", ship.shipName.Length).ToArray());
		TestGame.Play("type Dauntless", "key Return", "wait 2");
		Assert.Equal("Dauntless", ship.shipName);
		Crewmen crewman = CrewmenManager.getCrewmanByIndex(1);
		ShipScreenEntry[] entries = menu.ships;
		// Onto the second ship's card.
		TestGame.Drag(TestGame.Over(Children(entries[0]).OfType<ShipCrewEntry>().First(e => e.crewman == crewman)), TestGame.Over(entries[1]));
		Assert.Equal(1, crewman.getCurrentShipIndex());
	}

	[Fact]
	public void FleetManagerCardShowsTheWholeShipNameAndAnUninstalledStationLeavesTheScreen()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.StartInSpace();
		TestGame.Play("key F", "wait 60");
		ShipMenu menu = TestGame.Find<ShipMenu>();
		Assert.Contains(Children(menu.ships[0]).OfType<FLabel>(), l => l.text == "Human Corvette");
		// The navigation console from the cargo onto the bottom floor row's fourth tile, then back onto the cargo.
		ShipTechnical tech = TestGame.Find<ShipTechnical>(menu);
		float bottom = tech.background.Min(t => t.y);
		TestGame.Drag(TestGame.Over("inv_nav1"), TestGame.Over(tech.background.Where(t => t.y == bottom).OrderBy(t => t.x).ElementAt(3), 1f, 1f));
		Assert.Single(ShipManager.getShipByIndex(0).getAllStations());
		TestGame.Drag(TestGame.Over(TestGame.Find<StationEntry>(menu)), TestGame.Over(TestGame.Find<CUIinv>(menu)));
		Assert.Contains("\"Removed Navigation\"", TestGame.Screen());
		Assert.Null(TestGame.Find<StationEntry>(menu));
	}

	[Fact]
	public void CaptainOnlyButtonsSaySoEarlyInTheTutorial()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.StartInSpace();
		SaveDataManager.saveGameDataToNewFile(1, UIManager.GetInstance());
		string save = File.ReadAllText("Assets/Resources/SaveData/save1.xml");
		save = save.Replace("<tutorialComplete>true<", "<tutorialComplete>false<").Replace("<tutorialLevel>15<", "<tutorialLevel>8<");
		TestGame.Start();
		File.WriteAllText("Assets/Resources/SaveData/save1.xml", save);
		TestGame.Play(TestGame.ToMenu);
		TestGame.Play(TestGame.Over("Load Game"), "click", "wait 60", "mouse 512 554", "click", "wait 10", "mouse 152 234", "click", "wait 200");
		Assert.Equal(8, TutorialManager.TutorialLevel());
		TestGame.Play(TestGame.Over("cargobtnUP"), "click", "wait 60");
		Assert.Contains("\"available to the captain\"", TestGame.Screen());
		Assert.False(UIManager.GetInstance().inInventory);
	}

	[Fact]
	public void FleetManagerShowsTheFourthCrewmanOnScreenAndHeIsDraggedToTheSecondShip()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		LoadFleetSave();
		TestGame.Play("key F", "wait 60");
		ShipScreenEntry[] cards = TestGame.Find<ShipMenu>().ships;
		Crewmen dana = CrewmenManager.getCrewmanByIndex(3);
		ShipCrewEntry row = Children(cards[0]).OfType<ShipCrewEntry>().First(e => e.crewman == dana);
		Vector2 p = row.LocalToScreen(Vector2.zero);
		Assert.True(p.x > 0 && p.x < 1024 && p.y > 0 && p.y < 768, "Dana's row at " + p);
		// Onto the second ship's card.
		TestGame.Drag(TestGame.Over(row), TestGame.Over(cards[1]));
		Assert.Equal(1, dana.getCurrentShipIndex());
		Assert.Contains(Children(cards[1]).OfType<ShipCrewEntry>(), e => e.crewman == dana);
	}

	[Fact]
	public void NoOnTheAugmentPromptKeepsTheAugmentInTheCargo()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		LoadFleetSave();
		Crewmen ada = CrewmenManager.getCrewmanByIndex(0);
		TestGame.Play("key C", "wait 90");
		CUI files = TestGame.Find<CUI>();
		CRInventoryItem augment = TestGame.Find<CUIinv>(files).items.First(i => i.isUpgrade);
		TestGame.Drag(TestGame.Over(augment), TestGame.Over(TestGame.Find<CUIupgrades>(files)));
		Assert.Contains("\"You can only use an \"", TestGame.Screen());
		TestGame.Play(TestGame.Over("noBTN"), "click", "wait 30");
		Assert.Empty(ada.GetAllUpgrades());
		Assert.Contains(augment, UIManager.GetInstance().getallInveotryItems());
		Assert.True(UIManager.GetInstance().inCrewScreen);
	}

	[Fact]
	public void TabOnTheSecondShipWithNoCrewAboardSelectsNobody()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		LoadFleetSave();
		TestGame.Play(TestGame.Over("muiright"), "click", "wait 60");
		Assert.Equal(1, ShipManager.getCurrentIndex());
		// The first Tab picks everyone on the ship, the next ones one at a time; each must return.
		Assert.True(Task.Run(() => TestGame.Play("key Tab", "wait 2", "key Tab", "wait 2", "key Tab", "wait 2")).Wait(TimeSpan.FromSeconds(60)));
		Assert.Empty(CrewmenManager.getSelectedCrewmen());
	}

	[Fact]
	public void TheCrewFilesCargoStripScrolledToItsLastItemStillShowsItemsOnceThatItemIsEquipped()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.LoadFromMenu(FleetSave.Replace("<items><name>inventory_shield</name><stack>1</stack></items>",
			"<items><name>inventory_shield</name><stack>1</stack></items><items><name>inventory_gun_needlepistol</name><stack>1</stack></items><items><name>inventory_armor_bounty_helmet</name><stack>1</stack></items>"));
		TestGame.Play("key C", "wait 90");
		CUI files = TestGame.Find<CUI>();
		TestGame.Play(TestGame.Over("crewui_erightbtnUP"), "click", "wait 2", "click", "wait 2");
		CRInventoryItem helmet = Assert.Single(TestGame.Find<CUIinv>(files).items, i => i.isVisible);
		Assert.True(helmet.getIsArmor());
		TestGame.Drag(TestGame.Over(helmet), OnFile(TestGame.Find<CrewFile>(files)));
		Assert.Equal("Experimental Human Helmet", CrewmenManager.getCrewmanByIndex(0).headpeice.name);
		Assert.Contains(TestGame.Find<CUIinv>(files).items, i => i.isVisible);
	}

	// As the game writes it: a damaged, powered navigation station and one crewman, Nerdy and quick on the trigger.
	const string RepairSave = "<savedata><tutorialComplete>true</tutorialComplete><tutorialLevel>15</tutorialLevel><money>1000</money><crew>"
		+ "<crewman><id>c1</id><race>human</race><FirstName>Ada</FirstName><LastName>Vance</LastName><skin>tan</skin><gender>female</gender><hair>fblond</hair><health>30</health><healthOG>30</healthOG><x>184</x><y>40</y><fleetIndex>0</fleetIndex><trait>nerd</trait><trait>fastshot</trait></crewman>"
		+ "</crew><starmap><maplevel>1</maplevel><CurrentSystem>Trade Co</CurrentSystem><starmapX>40</starmapX><starmapY>30</starmapY></starmap><ships>"
		+ "<ship><shipType>human_corvette_one</shipType><name>Human Corvette</name><id>s1</id><shields>10</shields><armor>40</armor>"
		+ "<station><id>Navigation48a89</id><savenamestring>station_navigation_huaman_one</savenamestring><damaged>true</damaged><power>true</power><x>24</x><y>40</y></station>"
		+ "</ship></ships><inventoryItems /></savedata>";

	[Fact]
	public void ANerdyCrewmanRepairsAStationGainingRepairExpAndItOffersOnePowerOptionForItsState()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.LoadFromMenu(RepairSave);
		Crewmen ada = CrewmenManager.getCrewmanByIndex(0);
		Stations nav = ShipManager.getShipByIndex(0).getAllStations()[0];
		Assert.True(nav.isDamaged());
		TestGame.Play(TestGame.Over(ada), "click", TestGame.Over(nav), "rclick");
		TestGame.WaitUntil(() => !nav.isDamaged());
		Assert.True(ada.repEXP > 0f);
		Assert.Equal(2, nav.getoptions().Count);
		Assert.Contains(nav.getoptions(), o => nav.isPowered() ? o.isPowerDown : o.isPowerup);
		TestGame.Play("key C", "wait 200");
		// The traits panel's down arrow shows the second trait.
		TestGame.Play(TestGame.Over("downSM"), "click", "wait 200");
		Assert.Contains("\"Fast Reaction Time - This \"", TestGame.Screen());
	}
}
