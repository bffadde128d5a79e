/*
 * Turns the base Suna frigate into an enemy with a scan time of 45, a seven-entry loot list, two
 * pod guns, engineering at 25 and accuracy 20. Both guns are powered and set to auto-fire after
 * updateGuns().
 */
using UnityEngine;

public class Enemy_suna_frigate : ship_suna_frigate
{
	public Enemy_suna_frigate()
	{
		this.scanTime = 45f;
		this.addItemToLootList("inventory_podone", "nano pod");
		this.addItemToLootList("inventory_station_scanner_huaman_two", "scanner");
		this.addItemToLootList("inventory_station_navigation_huaman_two", "navigation");
		this.addItemToLootList("inventory_station_scanner_huaman_two", "scanner");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addGunToShip(new GUNpod_one(), 0);
		this.addGunToShip(new GUNpod_one(), 1);
		this.weaponEnergy = 999;
		this.updateGuns();
		// Engineering is set after updateGuns() and before the guns are powered.
		this.hasEngineering = true;
		this.engAMT = 25f;
		this.getGuns()[0].isPowered = true;
		this.getGuns()[0].autoFire = true;
		this.getGuns()[1].isPowered = true;
		this.getGuns()[1].autoFire = true;
		this.baseAccuracy = 20;
		this.shipSaveName = "enemy_suna_frigate";
	}
}
