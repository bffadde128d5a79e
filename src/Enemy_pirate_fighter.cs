/*
 * Builds a pirate fighter straight from Ship with its own base stats, race, sprites, cost and
 * names, a five-entry loot list, target swapping and one projectile gun powered and set to
 * auto-fire after updateGuns(); its accuracy of 40 is set afterwards.
 */
using UnityEngine;

public class Enemy_pirate_fighter : Ship
{
	public Enemy_pirate_fighter()
	{
		this.setupBaseStats(0f, 8f, 8, 8f, 2f, 3);
		this.hasTactical = true;
		this.race = "pirate";
		this.iconString = "icon_ship_pirate_fighter";
		this.detailScanString = "scan_detailed_civsmall";
		this.oulineScanString = "scan_outline_civsmall";
		this.cost = 15000;
		this.shipName = "Pirate Fighter";
		this.unknownName = "Unknown fighter";
		this.debrisAmount = 5;
		this.scanTime = 20f;
		this.addItemToLootList("inventory_projectile_one", "projectile");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.swapsTargets = true;
		this.addGunToShip(new GUNprojectileANOA(), 0);
		// 999 energy, as on the pirate corvette.
		this.weaponEnergy = 999;
		this.updateGuns();
		this.getGuns()[0].isPowered = true;
		this.getGuns()[0].autoFire = true;
		this.baseAccuracy = 40;
		this.shipSaveName = "enemy_pirate_fighter";
	}
}
