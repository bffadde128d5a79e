using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Space combat (CombatManager with the encounter panel, guns and tactical field) and ship communications.
/// </summary>
public class SpaceCombatTests
{
	// An enemy event, as a marker met on the way raises it: the UI manager begins the encounter on its next update.
	static void Meet(bool hostile, params string[] ships)
	{
		CRevent encounter = new CRevent();
		encounter.setAsEnemyEvent(new List<string>(ships), hostile);
		EventsManager.setEvent(encounter);
		TestGame.Play("wait 30");
		Assert.True(CombatManager.inCombat);
	}

	[Fact]
	public void GunOnAndTargetClickedTheEnemyFallsAndItsDebrisLootReachesTheCargo()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		InSpace.Start();
		InSpace.Crew(7, true);
		Meet(true, "enemy_pirate_fighter");
		Ship enemy = EnemyShipManager.getEnemyByIndex(0);
		ShipGun gun = ShipManager.getShipByIndex(0).getGuns()[0];
		TestGame.Play("key Alpha1", "wait 1");
		Assert.True(gun.autoFire);
		TestGame.Play(TestGame.Over(CombatManager.GetEnemyByIndex(0)), "click", "wait 2");
		Assert.Equal(0, CombatManager.GetPlayerByIndex(0).selectedTargetIndex);
		Assert.True(enemy.beingScanned);
		TestGame.WaitUntil(EnemyShipManager.HasVictory, 3000);
		Assert.True(enemy.dead && enemy.armor == 0);
		// Loot is a roll per piece of debris; a piece no shot has blown apart surely carries repair plates.
		TestGame.WaitUntil(() => CombatManager.GetActiveBullets().Count == 0, 600);
		CRDebris piece = enemy.debris.First(d => !d.salvaged);
		piece.setDebrisItem("armorplates", "repair plates");
		// The ship flies where the right click points until it passes over the piece.
		for (int i = 0; i < 100 && !piece.salvaged; i++)
		{
			TestGame.Play(TestGame.Over(piece), "rclick", "wait 20");
		}
		TestGame.Play("wait 2");
		Assert.True(piece.salvaged);
		Assert.Contains(UIManager.GetInstance().getallInveotryItems(), i => i is INVarmorPlates);
		// After a victory X leaves at once, and the encounter's event is done.
		TestGame.Play("key X", "wait 5");
		Assert.False(CombatManager.inCombat || EventsManager.hasEvent());
	}

	[Fact]
	public void LeavingAHostileEncounterRunsTheFleetOffTheField()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		InSpace.Start();
		InSpace.Crew(4, false);
		Meet(true, "enemy_pirate_fighter");
		TestGame.Play("key X", "wait 5");
		Assert.True(CombatManager.pleaseFlee && CombatManager.GetPlayerByIndex(0).isFleeing);
		TestGame.WaitUntil(() => !CombatManager.inCombat, 3000);
		Assert.False(ShipManager.getShipByIndex(0).dead);
		Assert.False(EventsManager.hasEvent());
	}

	[Fact]
	public void TheGeneralNeitherLetsTheFleetLeaveNorAnswersHails()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		InSpace.Start();
		InSpace.Crew(4, false);
		Meet(true, "enemy_experiment");
		TestGame.Play("key X", "wait 100", "key O", "wait 200");
		Assert.Contains("The general is somehow", TestGame.Screen());
		Assert.Contains("The enemy wont respond", TestGame.Screen());
		Assert.True(CombatManager.inCombat);
		Assert.False(CombatManager.pleaseFlee || CommunicationsScreen.active());
	}

	[Fact]
	public void LosingEveryShipEndsInTheGameOverScreen()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		InSpace.Start();
		InSpace.Crew(4, false);
		// The fleet meets three pirates with its hull at its last point.
		Ship ship = ShipManager.getShipByIndex(0);
		ship.armor = 1;
		ship.shields = 0;
		Meet(true, "enemy_pirate_fighter", "enemy_pirate_fighter", "enemy_pirate_corvette");
		TestGame.WaitUntil(() => TestGame.Screen().Contains("fleet have been destroyed"), 5000);
		Assert.Equal(0, ship.armor);
		TestGame.Play("mouse 512 384", "click", "wait 60");
		Assert.Contains("scene: GameOverScreen", TestGame.Screen());
		Assert.Contains("MISSION OVER", TestGame.Screen());
	}

	[Fact]
	public void HailingAHumanShipOpensItsDialogueAndAPirateDoesNotAnswer()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		InSpace.Start();
		InSpace.Crew(4, false);
		Meet(false, "enemy_human_fighter1");
		TestGame.Play("key O", "wait 300");
		Assert.True(CommunicationsScreen.active());
		Assert.Contains("United Human Colonies patrol.", TestGame.Screen());
		Assert.Contains("\"> Just passing through.\"", TestGame.Screen());
		// A choice that leads on to another response, then one that closes.
		TestGame.Play(InSpace.Over("> What news out here?", 10), "click", "wait 300");
		Assert.Contains("Pirates have been busy on the", TestGame.Screen());
		TestGame.Play(InSpace.Over("> Understood.", 10), "click", "wait 5");
		Assert.False(CommunicationsScreen.active());
		// Not hostile: X leaves at once.
		TestGame.Play("key X", "wait 5");
		Assert.False(CombatManager.inCombat);
		// The detail panel as a boot roll without a detection line leaves it: five short lines, all typed.
		TextAlertManager.newDetailsAlert(new List<string> { "Bootup initiated", "UHC-OS Rev 86 beta 1", "Spacetel 4 Quantum 2800", "Mem Test :", "Init completed" });
		TestGame.Play("wait 600");
		Meet(false, "enemy_pirate_fighter");
		TestGame.Play("key O", "wait 200");
		Assert.False(CommunicationsScreen.active());
		Assert.Contains("\"-No response to our hails\"", TestGame.Screen());
	}

	[Fact]
	public void BothGunsAutoFireTogglesClickedWhereFindShowsThemTurnThemOnAndTheFightGoesOn()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		InSpace.Start();
		InSpace.Crew(5, true);
		// A second 20mm gun dragged from the fleet manager's cargo onto the second weapon slot (the slots show while
		// a gun is held), then powered by two presses on the weapons meter's "+" (the last of the three).
		Ship ship = ShipManager.getShipByIndex(0);
		TestGame.Play("key F", "wait 60");
		TestGame.Play(TestGame.Over("20mmgat"), "hold Mouse0", "wait 3", "mouse 400 300", "wait 3");
		TestGame.Play(TestGame.Over("32x32hollowyellow", 1), "wait 3", "release Mouse0", "wait 5", "key F", "wait 60");
		Assert.NotNull(ship.getGuns()[1]);
		TestGame.Play(TestGame.Over("powerplusUP", 2), "click", "click", "wait 2");
		Assert.Equal(4, ship.weaponEnergy);
		Meet(true, "enemy_pirate_fighter");
		// find lists the six toggles from the top slot down; the encounter's Talk and Flee sit above the panel.
		TestGame.Play(TestGame.Over("auto", 0), "click", "wait 2", TestGame.Over("auto", 1), "click", "wait 60");
		Assert.True(ship.getGuns()[0].autoFire && ship.getGuns()[1].autoFire);
		Assert.True(CombatManager.inCombat && !CombatManager.pleaseFlee);
	}
}
