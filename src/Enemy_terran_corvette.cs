/*
 * Turns the second human corvette into a Terran enemy: no shields, 90 armor, speed 5.6, a short
 * loot list and one projectile gun powered and set to auto-fire after updateGuns(). It then
 * replaces race, sprites, names and icon with Terran ones.
 */
using UnityEngine;

public class Enemy_terran_corvette : ship_human_corvette_two
{
	public Enemy_terran_corvette()
	{
		// Each current shield and armor value is set together with its Orig value, so both start
		// equal.
		this.shieldOrig = 0f;
		this.topSpeed = 5.6f;
		this.shields = 0f;
		this.armor = 90f;
		this.armorOrig = 90f;
		this.addItemToLootList("inventory_station_scanner_huaman_two", "scanner");
		this.addItemToLootList("inventory_station_navigation_huaman_two", "navigation");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.race = "terran";
		this.hasTactical = true;
		this.addGunToShip(new GUNprojectile_newterra(), 0);
		this.weaponEnergy = 999;
		this.updateGuns();
		this.getGuns()[0].isPowered = true;
		this.getGuns()[0].autoFire = true;
		// At 60 this is the highest accuracy among these enemies.
		this.baseAccuracy = 60;
		this.shipSaveName = "enemy_terran_corvette";
		this.detailScanString = "scan_detailed_terran_cruiser";
		this.oulineScanString = "scan_outline_terran_cruiser";
		this.shipName = "Terran Corvette";
		this.iconString = "icon_ship_terran_corvette";
	}
}
