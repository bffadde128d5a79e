/*
 * Turns the base Kaidun frigate into an enemy: it fills the loot list, puts a missile gun in slot
 * 0 and a randomly chosen gun in slot 1, sets tactical, scan and engineering values, and after
 * updateGuns() powers both guns and sets them to auto-fire.
 */
using UnityEngine;

public class Enemy_kaidun_frigate : ship_kaidun_frigate
{
	public Enemy_kaidun_frigate()
	{
		this.addItemToLootList("inventory_station_entertainment_huaman_two", "Entertainment");
		this.addItemToLootList("inventory_station_navigation_huaman_two", "Navigation");
		this.addItemToLootList("inventory_missile_kaidun", "missile");
		this.addItemToLootList("inventory_missile_kaidun", "missile");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.hasTactical = true;
		this.scanTime = 73f;
		this.addGunToShip(new GUNmissileKaidun(), 0);
		// Integer Random.Range returns 0 to 99, so num > 50 holds for 51 to 99: a 49 in 100 chance
		// of the class-two missile, otherwise the overloader.
		int num = UnityEngine.Random.Range(0, 100);
		if (num > 50)
		{
			this.addGunToShip(new GunMissileClassTwo(), 1);
		}
		else
		{
			this.addGunToShip(new GUNoverloader(), 1);
		}
		this.weaponEnergy = 999;
		this.updateGuns();
		this.getGuns()[0].isPowered = true;
		this.getGuns()[0].autoFire = true;
		// Both branches above add a gun for slot 1, so the second gun is powered whichever was
		// chosen.
		this.getGuns()[1].isPowered = true;
		this.getGuns()[1].autoFire = true;
		this.baseAccuracy = 30;
		this.shipSaveName = "enemy_kaidun_frigate";
		this.hasEngineering = true;
		this.engAMT = 20f;
	}
}
