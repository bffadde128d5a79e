using System.Linq;
using Xunit;

/// <summary>
/// The base classes' rules as the game uses them: stacks of cargo items (CRInventoryItem) as loot reaches
/// the cargo, and timed conditions on a crewman (StatusCondition in CRactor).
/// </summary>
public class BaseClassTests
{
	[Fact]
	public void LootOfOneKindStacksUpToItsMaxStackThenStartsANewStack()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.StartInSpace();
		Assert.Contains("scene: SpaceManager", TestGame.Screen());
		foreach (CRInventoryItem item in UIManager.GetInstance().getallInveotryItems().ToList())
		{
			IUI.removeItemFromTheInventory(item);
		}
		// Salvaged debris hands its item to CombatManager, and the UI manager's next frame moves it into the cargo.
		string[] loot = { "inventory_station_navigation_huaman_one", "inventory_armor_tau_helmet" };
		foreach (string key in Enumerable.Repeat(loot[0], 5).Concat(Enumerable.Repeat(loot[1], 2)))
		{
			CombatManager.addItemToPickUp(MasterItemGenerator.GenerateInventoryItemByString(key));
		}
		TestGame.Play("wait 2");
		CRInventoryItem[] cargo = UIManager.GetInstance().getallInveotryItems().ToArray();
		Assert.Equal(4, new CRINVnavigation_human_one().maxStack);
		Assert.Equal(new[] { 4, 1 }, cargo.Where(i => i is CRINVnavigation_human_one).Select(i => i.numberInStack));
		// Armour does not stack.
		Assert.Equal(new[] { 1, 1 }, cargo.Where(i => i.saveName == loot[1]).Select(i => i.numberInStack));
		Assert.Equal(4, cargo.Length);
	}

	/// <summary>
	/// Callers give a poison a duration that is a whole number of its tick periods (the flamethrower's burn
	/// ticks every 2 over 10, the Gadaad fish every 6 over 60), so it deals that many ticks, the last on
	/// the frame it ends; a half-speed slow (the Ghfi pools) halves his walk until its time is up.
	/// </summary>
	[Fact]
	public void PoisonDealsOneTickPerPeriodOfItsDurationAndASlowEndsOnTime()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.StartInSpace();
		Assert.Contains("scene: SpaceManager", TestGame.Screen());
		Crewmen crewman = CrewmenManager.getCrewmanByIndex(0);
		float health = crewman.getHealth();
		crewman.AddCondition(new StatusCondition { name = "poison", isPoison = true, amount = 1f, cooldown = 24f, conditionCooldown = 6f, conditionCooldownOG = 6f });
		crewman.AddCondition(new StatusCondition { name = "ghslow", halfSpeed = true, cooldown = 12f });
		crewman.moveForward = true;
		crewman.move();
		float slowed = crewman.xspeed;
		// Conditions count down 0.1 a frame at the normal game speed (modspeed 60): 6 units are 60 frames.
		TestGame.Play("wait 61");
		Assert.Equal(health - 1f, crewman.getHealth());
		TestGame.Play("wait 120");
		Assert.Equal(health - 3f, crewman.getHealth());
		Assert.Equal("poison", Assert.Single(crewman.conditions).name);
		crewman.moveForward = true;
		crewman.move();
		Assert.Equal(slowed + crewman.runSpeed / 2f, crewman.xspeed, 3);
		// 24 units end on frame 240, with the fourth tick.
		TestGame.Play("wait 69");
		Assert.Equal(health - 4f, crewman.getHealth());
		Assert.Empty(crewman.conditions);
		TestGame.Play("wait 60");
		Assert.Equal(health - 4f, crewman.getHealth());
	}
}
