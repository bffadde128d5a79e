using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>
/// Items made from their keys (MasterItemGenerator): armour taken off a crewman and put back on, and
/// cargo and equipment through a save to slot 1 and a load from the in-game menu.
/// </summary>
public class ItemTests
{
	static CRInventoryItem Item(string key, int stack)
	{
		CRInventoryItem item = MasterItemGenerator.GenerateInventoryItemByString(key);
		item.numberInStack = stack;
		return item;
	}

	[Fact]
	public void ArmourSwappedOffAnItemGoesBackOnAsTheSamePieceWithItsDamage()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.StartInSpace();
		Assert.Contains("scene: SpaceManager", TestGame.Screen());
		Crewmen crewman = CrewmenManager.getCrewmanByIndex(0);
		CrewFile file = new CrewFile();
		file.displayy(crewman);

		// A helmet from the cargo (inventorySlot 0) dropped on the crewman's file.
		CRInventoryItem tau = MasterItemGenerator.GenerateInventoryItemByString("inventory_armor_tau_helmet");
		Assert.True(tau.isHeadPeice && !tau.isChestPeice && !tau.isLeggings && !tau.isEquip);
		file.equipItem(tau);
		Assert.IsType<ARMORtau_helmet>(crewman.headpeice);
		crewman.headpeice.armorValue -= 3;

		// Another helmet takes its place; the worn one comes off as an item carrying its damage.
		file.equipItem(MasterItemGenerator.GenerateInventoryItemByString("inventory_armor_freeze_helmet"));
		Assert.IsType<ARMORfreeze_helmet>(crewman.headpeice);
		CRInventoryItem off = file.hasSwappedItem;
		Assert.Equal("inventory_armor_tau_helmet", off.saveName);
		Assert.Equal("armor_tau_helmet", off.stringForItem());
		Assert.True(off.isHeadPeice);
		Assert.Equal(3f, off.getItemModifier());

		file.hasSwappedItem = null;
		file.equipItem(off);
		Assert.IsType<ARMORtau_helmet>(crewman.headpeice);
		Assert.Equal(crewman.headpeice.armorValueOrig - 3, crewman.headpeice.armorValue);
		Assert.Equal("inventory_armor_freeze_helmet", file.hasSwappedItem.saveName);
	}

	[Fact]
	public void CargoAndEquipmentSavedToSlotOneLoadBackAsTheSameClasses()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.StartInSpace();
		Assert.Contains("scene: SpaceManager", TestGame.Screen());
		// The skip-tutorial start fills the one cargo pod; two stations make room.
		List<CRInventoryItem> cargo = UIManager.GetInstance().getallInveotryItems();
		IUI.removeItemFromTheInventory(cargo[2]);
		IUI.removeItemFromTheInventory(cargo[3]);
		UIManager.GetInstance().addItemToInventory(Item("inventory_gem", 5));
		UIManager.GetInstance().addItemToInventory(Item("inventory_armor_spacesuit_leggings", 1));
		UIManager.GetInstance().additemToCaptainsCargo(Item("inventory_ore", 3));
		UIManager.GetInstance().additemToCaptainsCargo(Item("healthpack20", 2));
		Crewmen crewman = CrewmenManager.getCrewmanByIndex(0);
		string name = crewman.firstName + " " + crewman.lastName;
		crewman.swapHelmet(MasterItemGenerator.generateArmorByString("armor_tau_helmet", 0));
		crewman.swapGun(MasterItemGenerator.generatePlayerGunByInt("gun_oldlasgun"));

		// Escape, "Save Game", slot 1, "save"; then Escape, "Load Game", slot 1, "load".
		TestGame.Play("key Escape", "wait 30");
		TestGame.Play(TestGame.Over("Save Game"), "click", "wait 30", "mouse 512 554", "click", "mouse 152 234", "click", "wait 10");
		TestGame.Play("key Escape", "wait 30");
		TestGame.Play(TestGame.Over("Load Game"), "click", "wait 30");
		TestGame.Play("mouse 512 554", "click", "wait 10", "mouse 152 234", "click", "wait 120");

		Dictionary<string, CRInventoryItem> loaded = UIManager.GetInstance().getallInveotryItems().ToDictionary(i => i.saveName);
		Assert.IsType<inventory_gem>(loaded["inventory_gem"]);
		Assert.Equal(5, loaded["inventory_gem"].numberInStack);
		CRInventoryItem legs = loaded["inventory_armor_spacesuit_leggings"];
		Assert.True(legs.isLeggings);
		Assert.IsType<ARMORspacesuit_legs>(MasterItemGenerator.generateArmorByString(legs.stringForItem(), 0));
		Dictionary<string, CRInventoryItem> away = UIManager.GetInstance().getCaptainsItems().ToDictionary(i => i.saveName);
		Assert.IsType<inventory_ore>(away["inventory_ore"]);
		Assert.Equal(3, away["inventory_ore"].numberInStack);
		Assert.IsType<INVhealthPack20>(away["healthpack20"]);

		Crewmen back = CrewmenManager.getAllCrewmen().Single(c => c.firstName + " " + c.lastName == name);
		Assert.NotSame(crewman, back);
		Assert.IsType<ARMORtau_helmet>(back.headpeice);
		Assert.IsType<OldLasGun>(back.getGun());
	}

	/// <summary>
	/// Each harvestable node type, each pickup that hands out an item and each armour piece gives an
	/// item under the key asked for, and that key (what saves hold) makes the same item again.
	/// </summary>
	[Fact]
	public void ResourcesPickupsAndArmourGiveItemsThatTheirKeyMakesAgain()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.Start("wait 2");
		string[] nodes = { "ore", "plant", "vine", "bluevine", "scrap", "data", "guano", "singingbeetles", "artifact", "ooze", "snow", "fruit", "dynium", "pwater", "firestone", "gas", "warrelics" };
		List<string> keys = new List<string> { "inventory_gem" };
		keys.AddRange(nodes.Select(n => new ResourceNode(n, n).getInventoryItem().saveName));
		foreach (System.Type type in typeof(DroppableItem).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(DroppableItem)) && t.GetConstructor(System.Type.EmptyTypes) != null))
		{
			DroppableItem drop = (DroppableItem)System.Activator.CreateInstance(type);
			if (drop.getItemToGenerate() != null && drop.getItemToGenerate() != "ammo" && !drop.isKey && !drop.justData && !drop.givesQuestItem && !drop.isStarmap && !drop.adjustPLanetLevel && !(drop is Coin))
			{
				keys.Add(drop.getItemToGenerate());
			}
		}
		foreach (string key in keys)
		{
			CRInventoryItem item = MasterItemGenerator.GenerateInventoryItemByString(key);
			Assert.True(key == item.saveName, key + " gives \"" + item.saveName + "\"");
			Assert.Equal(item.GetType(), MasterItemGenerator.GenerateInventoryItemByString(item.saveName).GetType());
		}
		foreach (System.Type type in typeof(CrewArmor).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(CrewArmor))))
		{
			CrewArmor armor = (CrewArmor)System.Activator.CreateInstance(type);
			CRInventoryItem item = MasterItemGenerator.GenerateInventoryItemByString(armor.getINventoryItemString());
			Assert.Equal(armor.getINventoryItemString(), item.saveName);
			Assert.Equal(new[] { armor.isHead, armor.isTorso, armor.isLegs }, new[] { item.isHeadPeice, item.isChestPeice, item.isLeggings });
			Assert.IsType(type, MasterItemGenerator.generateArmorByString(item.stringForItem(), 0));
		}
	}
}
