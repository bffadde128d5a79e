/*
 * Tests that drive the running game with scripted input strings ("key", "mouse x y", "click",
 * "wait n") and check the save files on disk along with the state that loading rebuilds. Each test
 * returns at once when TestGame.Isolate() returns true; otherwise it starts or loads a game, saves
 * through the menus, F8 or SaveDataManager directly, then reads the slot file or reloads it.
 * Game() gives a one-line fingerprint of the live game, so the state before a save and after a
 * load can be compared as two strings. The slot-1 file is shared by every test here.
 */
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// Save, quick save, load and delete through the in-game menu, SaveScreen, SaveFileScreen and SaveDataManager.
/// </summary>
public class SaveLoadTests
{
	/// <summary>
	/// Tests write "&lt;blank /&gt;" here before a save, so a later "&lt;savedata&gt;" start shows
	/// that this particular save wrote the file.
	/// </summary>
	const string Save1 = "Assets/Resources/SaveData/save1.xml";

	// Escape, then "Save Game" in the in-game menu.
	static void SaveGameMenu()
	{
		TestGame.Play("key Escape", "wait 60");
		TestGame.Play(TestGame.Over("Save Game"), "click", "wait 30");
	}

	// The program started again with the given save in slot 1, at the main menu's "-LOAD SAVE DATA-".
	static void StartAgainAtLoadScreen(string save1)
	{
		// The file is written after Start and before the menu is reached, so the load screen
		// opened next finds this content in slot 1.
		TestGame.Start();
		File.WriteAllText(Save1, save1);
		TestGame.Play(TestGame.ToMenu);
		Assert.Contains("\"Load Game\"", TestGame.Screen());
		TestGame.Play("mouse 512 384", "click", "wait 60");
		Assert.Contains("-LOAD SAVE DATA-", TestGame.Screen());
	}

	/// <summary>
	/// Money, ship type and id, crew first names and cargo item types, joined as "123 |
	/// Ship_human_corvette_one s1 | ..."; the lists keep their order, so a reload that reorders
	/// crew or cargo also fails the comparison.
	/// </summary>
	static string Game()
	{
		return StatsAndModiferManager.getDY()
			+ " | " + string.Join(",", ShipManager.getAllShips().Select(s => s.GetType().Name + " " + s.id))
			+ " | " + string.Join(",", CrewmenManager.getAllCrewmen().Select(c => c.firstName))
			+ " | " + string.Join(",", UIManager.GetInstance().getallInveotryItems().Select(i => i.GetType().Name));
	}

	[Fact]
	public void SavedGameLoadsFromTheMainMenuWithTheSameFleetCrewCargoAndMoney()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.StartInSpace();
		// The later checks for "$123" and "123 |" rest on a starting balance of 100 plus these 23.
		StatsAndModiferManager.addDy(23);
		string saved = Game();
		// Saves straight to slot 1 without the menus; the file is then reloaded from a fresh
		// start.
		SaveDataManager.saveGameDataToNewFile(1, UIManager.GetInstance());
		Assert.StartsWith("<savedata>", File.ReadAllText(Save1));
		StartAgainAtLoadScreen(File.ReadAllText(Save1));
		Assert.Contains("\"$123\"", TestGame.Screen());
		// Slot 1, then load.
		TestGame.Play("mouse 512 554", "click", "wait 10", "mouse 152 234", "click", "wait 120");
		Assert.Contains("scene: SpaceManager", TestGame.Screen());
		Assert.Equal(saved, Game());
		Assert.StartsWith("123 | Ship_human_corvette_one", saved);
	}

	[Fact]
	public void SavingOverAnotherOccupiedSlotAsksFirstAndF8SavesToTheLastSlot()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.StartInSpace();
		SaveDataManager.saveGameDataToNewFile(1, UIManager.GetInstance());
		// Slot 2 is empty: saved without a question.
		SaveGameMenu();
		// The second slot's button, then the save button.
		TestGame.Play("mouse 712 430", "click", "mouse 152 234", "click", "wait 10");
		Assert.StartsWith("<savedata>", File.ReadAllText("Assets/Resources/SaveData/save2.xml"));
		SaveGameMenu();
		TestGame.Play("mouse 512 554", "click", "mouse 152 234", "click", "wait 60");
		Assert.Contains("overwrite your save file!", TestGame.Screen());
		// Slot 1 already held a save, so it is blanked while the prompt is open; "<savedata>"
		// after Yes shows the confirmed save wrote it.
		File.WriteAllText(Save1, "<blank />");
		TestGame.Play(TestGame.Over("yesBTN"), "click", "wait 10");
		Assert.StartsWith("<savedata>", File.ReadAllText(Save1));
		File.WriteAllText(Save1, "<blank />");
		// Blanked again, so only the F8 quick save can put the savedata back into slot 1.
		TestGame.Play("key F8", "wait 2");
		Assert.StartsWith("<savedata>", File.ReadAllText(Save1));
	}

	[Fact]
	public void ChestArmorKeepsItsValueThroughAnF8SaveOnAPlanetAndTheLoad()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		// A save in the game's format at Trade Co: one crewman in the pirate coat and the starting corvette.
		TestGame.LoadFromMenu("<savedata><tutorialComplete>true</tutorialComplete><tutorialLevel>15</tutorialLevel><money>1000</money><crew>"
			+ "<crewman><id>c1</id><race>human</race><FirstName>Iris</FirstName><LastName>Cole</LastName><skin>tan</skin><gender>female</gender><hair>fblond</hair><health>30</health><healthOG>30</healthOG><torso>armor_piratecoat_chestpeice</torso><x>184</x><y>40</y><fleetIndex>0</fleetIndex></crewman>"
			+ "</crew><starmap><maplevel>1</maplevel><CurrentSystem>Trade Co</CurrentSystem><starmapX>40</starmapX><starmapY>30</starmapY></starmap>"
			+ "<ships><ship><shipType>human_corvette_one</shipType><name>Human Corvette</name><id>s1</id><shields>10</shields><armor>40</armor></ship></ships></savedata>");
		// Read before landing and compared after the F8 save on the planet and the reload from
		// slot 1.
		int value = CrewmenManager.getCrewmanByIndex(0).chestpeice.armorValue;
		Assert.True(value > 0);
		PlanetTests.Land();
		TestGame.Play("key F8", "wait 2");
		TestGame.LoadFromMenu(File.ReadAllText(Save1));
		// The reload takes an unknown number of frames; both the scene and the landed flag must be
		// set before the armor is read.
		TestGame.WaitUntil(() => TestGame.Screen().Contains("scene: PlanetManager") && PlanetManager.getInstance().landed);
		Assert.Equal(value, CrewmenManager.getCrewmanByIndex(0).chestpeice.armorValue);
	}

	[Fact]
	public void DeleteAsksThenBlanksTheSlotAndItsFile()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.StartInSpace();
		SaveDataManager.saveGameDataToNewFile(1, UIManager.GetInstance());
		StartAgainAtLoadScreen(File.ReadAllText(Save1));
		TestGame.Play("mouse 512 554", "click", "wait 5", "mouse 152 176", "click", "wait 60");
		Assert.Contains("Delete this file?", TestGame.Screen());
		TestGame.Play(TestGame.Over("yesBTN"), "click", "wait 60");
		// Splitting on the quoted label gives one piece more than its count, so three pieces after
		// subtracting one means three "Blank" slots are shown.
		Assert.Equal(3, TestGame.Screen().Split("\"Blank\"").Length - 1);
		Assert.Equal("<blank />", File.ReadAllText(Save1).Trim());
	}

	// In a save screen: slot 1, "delete", Yes to "Delete this file?", then the rebuilt screen's "Return" and Escape.
	static void DeleteSlot1ThenReturnAndEscape()
	{
		TestGame.Play("mouse 512 554", "click", "wait 5", "mouse 152 176", "click", "wait 60");
		Assert.Contains("Delete this file?", TestGame.Screen());
		TestGame.Play(TestGame.Over("yesBTN"), "click", "wait 60");
		Assert.Equal(3, TestGame.Screen().Split("\"Blank\"").Length - 1);
		Assert.Equal("<blank />", File.ReadAllText(Save1).Trim());
		// Return closes the rebuilt save screen and Escape the menu, leaving the game for the
		// caller's checks.
		TestGame.Play(TestGame.Over("Return"), "click", "wait 30", "key Escape", "wait 60");
	}

	[Fact]
	public void DeletingFromTheInGameLoadScreenKeepsTheGameAndItsMenu()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.StartInSpace();
		SaveGameMenu();
		// Slot 1 is saved through the in-game menu, so the later delete has a real file to remove.
		TestGame.Play("mouse 512 554", "click", "mouse 152 234", "click", "wait 10");
		Assert.StartsWith("<savedata>", File.ReadAllText(Save1));
		TestGame.Play("key Escape", "wait 60");
		TestGame.Play(TestGame.Over("Load Game"), "click", "wait 60");
		Assert.Contains("-LOAD SAVE DATA-", TestGame.Screen());
		DeleteSlot1ThenReturnAndEscape();
		Assert.Contains("scene: SpaceManager", TestGame.Screen());
		Assert.Contains("\"Save Game\"", TestGame.Screen());
	}

	[Fact]
	public void DeletingFromTheSaveScreenOnAPlanetKeepsTheGameAndItsMenu()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		// The landing loads the game from slot 1.
		PlanetTests.LandAt("Trade Co", 1000);
		// The save screen is opened on the planet, where the delete must leave the landed game in
		// place.
		SaveGameMenu();
		Assert.Contains("-SAVE GAME-", TestGame.Screen());
		DeleteSlot1ThenReturnAndEscape();
		Assert.Contains("scene: PlanetManager", TestGame.Screen());
		Assert.Contains("\"Save Game\"", TestGame.Screen());
	}

	[Fact]
	public void ACorruptedSlotIsClearedAndTheLoadScreenGoesBackToTheTitle()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.Start();
		// A captain and no ship.
		File.WriteAllText(Save1, "<savedata><crew><crewman><id>c1</id><race>human</race><FirstName>Ada</FirstName><LastName>Vance</LastName><skin>tan</skin><gender>female</gender><hair>fblond</hair><health>30</health><healthOG>30</healthOG></crewman></crew></savedata>");
		// The save has a crewman but no ship; loading it must not start a game.
		TestGame.Play(TestGame.ToMenu);
		TestGame.Play(TestGame.Over("Load Game"), "click", "wait 30");
		Assert.Contains("scene: TitleScreen", TestGame.Screen());
		Assert.Contains("\"New Game\"", TestGame.Screen());
		// The slot's file no longer holds the broken save once the title is back.
		Assert.DoesNotContain("<savedata>", File.ReadAllText(Save1));
	}
}
