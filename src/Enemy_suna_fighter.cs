/*
 * Builds a Suna pod straight from Ship with its own base stats, race, sprites, cost of 5000 and
 * names, a seven-entry loot list, a pod gun in slot 0 and an overloader in slot 1, then runs
 * updateGuns() and sets accuracy 55.
 */
using UnityEngine;

public class Enemy_suna_fighter : Ship
{
	public Enemy_suna_fighter()
	{
		this.setupBaseStats(15f, 5f, 8, 8f, 2f, 1);
		this.hasTactical = true;
		this.race = "suna";
		this.iconString = "icon_ship_suna_fighter";
		this.detailScanString = "scan_detailed_sunafighter";
		this.oulineScanString = "scan_outline_sunafighter";
		this.cost = 5000;
		this.shipName = "Suna Pod";
		this.unknownName = "Unknown fighter";
		this.debrisAmount = 4;
		this.scanTime = 25f;
		this.addItemToLootList("inventory_podone", "nano pod");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addGunToShip(new GUNpod_one(), 0);
		this.addGunToShip(new GUNoverloader(), 1);
		// 3 energy here, unlike the 999 on the derived Suna enemies.
		this.weaponEnergy = 3;
		this.updateGuns();
		// The pod gun in slot 0 is powered and set to auto-fire here.
		this.getGuns()[0].isPowered = true;
		this.getGuns()[0].autoFire = true;
		this.baseAccuracy = 55;
		this.shipSaveName = "enemy_suna_fighter";
	}
}
