/*
 * Builds a pirate corvette straight from Ship: base stats, race, icon and scan sprites, cost,
 * names, debris and scan time, then loot, target swapping and two guns (a projectile gun and an
 * overloader) that are powered and set to auto-fire after updateGuns().
 */
using UnityEngine;

public class Enemy_pirate_corvette : Ship
{
	public Enemy_pirate_corvette()
	{
		// Base stats come first so the later field assignments build on them.
		this.setupBaseStats(0f, 45f, 8, 8f, 3f, 3);
		this.hasTactical = true;
		this.race = "pirate";
		this.iconString = "icon_ship_pirate_corvette";
		this.detailScanString = "scan_detailed_civcorv";
		this.oulineScanString = "scan_outline_civcorv";
		this.cost = 15000;
		this.shipName = "Pirate Corvette";
		this.unknownName = "Unknown corvette";
		this.debrisAmount = 9;
		this.scanTime = 48f;
		this.addItemToLootList("inventory_station_food_huaman_two", "food");
		this.addItemToLootList("inventory_projectile_one", "projectile");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.swapsTargets = true;
		this.addGunToShip(new GUNprojectileANOA(), 0);
		this.addGunToShip(new GUNoverloader(), 1);
		// 999 energy, matching several other enemies here, against 2 to 5 on the Kursha ships and
		// Suna fighter.
		this.weaponEnergy = 999;
		this.updateGuns();
		this.getGuns()[0].isPowered = true;
		this.getGuns()[0].autoFire = true;
		this.getGuns()[1].isPowered = true;
		this.getGuns()[1].autoFire = true;
		this.baseAccuracy = 20;
		this.shipSaveName = "enemy_pirate_corvette";
	}
}
