/*
 * Turns the base Suna corvette into an enemy with a scan time of 35, tactical scanning, a
 * seven-entry loot list and one pod gun powered and set to auto-fire after updateGuns(), with
 * accuracy 20.
 */
using UnityEngine;

public class Enemy_suna_corvette : ship_suna_corvette
{
	public Enemy_suna_corvette()
	{
		this.scanTime = 35f;
		this.hasTactical = true;
		this.addItemToLootList("inventory_podone", "nano pod");
		this.addItemToLootList("inventory_station_scanner_huaman_two", "scanner");
		this.addItemToLootList("inventory_station_navigation_huaman_two", "navigation");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addGunToShip(new GUNpod_one(), 0);
		// 999 energy, as on the other derived Suna enemies.
		this.weaponEnergy = 999;
		this.updateGuns();
		this.getGuns()[0].isPowered = true;
		this.getGuns()[0].autoFire = true;
		this.baseAccuracy = 20;
		this.shipSaveName = "enemy_suna_corvette";
	}
}
