/*
 * Turns the base Suna cruiser into an enemy: loot with six repair-plate entries, a pod gun in slot
 * 0 and a disintegrator in slot 1, target swapping, engineering at 25 and accuracy 10, with both
 * guns powered and set to auto-fire after updateGuns().
 */
using UnityEngine;

public class Enemy_suna_cruiser : Ship_suna_cruiser
{
	public Enemy_suna_cruiser()
	{
		this.hasTactical = true;
		this.addItemToLootList("inventory_disintegrator", "Disintegrator");
		this.addItemToLootList("inventory_station_scanner_huaman_three", "scanner");
		this.addItemToLootList("inventory_station_medical_huaman_three", "medical");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addGunToShip(new GUNpod_one(), 0);
		this.addGunToShip(new GUNdisintegrator(), 1);
		this.swapsTargets = true;
		this.weaponEnergy = 999;
		this.updateGuns();
		// Engineering is set after updateGuns(), as in the other cruisers here.
		this.hasEngineering = true;
		this.engAMT = 25f;
		this.getGuns()[0].isPowered = true;
		this.getGuns()[0].autoFire = true;
		this.getGuns()[1].isPowered = true;
		this.getGuns()[1].autoFire = true;
		this.baseAccuracy = 10;
		this.shipSaveName = "enemy_suna_cruiser";
	}
}
