/*
 * Turns the base Kursha corvette into an enemy with a small loot list, two particle guns in slots
 * 0 and 1, tactical scanning and an accuracy of 30; both guns are powered and set to auto-fire
 * only after updateGuns() runs.
 */
using UnityEngine;

public class Enemy_kursha_corvette : Ship_kursha_corvette
{
	public Enemy_kursha_corvette()
	{
		this.addItemToLootList("inventory_station_engineering_huaman_two", "Engineering");
		this.addItemToLootList("inventory_station_navigation_huaman_one", "Navigation");
		this.addItemToLootList("inventory_particle_kursha", "particle");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.hasTactical = true;
		this.scanTime = 48f;
		this.addGunToShip(new GUNparticleKursha(), 0);
		this.addGunToShip(new GUNparticleClassOne(), 1);
		// Weapon energy is 5 here, against 999 on several other enemy ships in these files.
		this.weaponEnergy = 5;
		this.updateGuns();
		this.getGuns()[0].isPowered = true;
		this.getGuns()[0].autoFire = true;
		this.getGuns()[1].isPowered = true;
		this.getGuns()[1].autoFire = true;
		this.baseAccuracy = 30;
		this.shipSaveName = "enemy_kursha_corvette";
	}
}
