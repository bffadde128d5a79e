/*
 * Turns the base Kursha frigate into an enemy with a nine-entry loot list and three guns: particle
 * guns in slots 0 and 1 and a random third in slot 2. Tactical scanning is on and accuracy is 30.
 * All three guns are powered and set to auto-fire after updateGuns().
 */
using UnityEngine;

public class Enemy_kursha_frigate : Ship_kursha_frigate
{
	public Enemy_kursha_frigate()
	{
		this.addItemToLootList("inventory_station_engineering_huaman_two", "Engineering");
		this.addItemToLootList("inventory_station_navigation_huaman_two", "Navigation");
		this.addItemToLootList("inventory_station_medical_huaman_two", "Navigation");
		this.addItemToLootList("inventory_particle_kursha", "particle");
		this.addItemToLootList("inventory_particle_kursha", "particle");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.hasTactical = true;
		this.scanTime = 45f;
		this.addGunToShip(new GUNparticleKursha(), 0);
		this.addGunToShip(new GUNparticleClassOne(), 1);
		// 0 to 99 is drawn, so 51 to 99 (49 in 100) gives a second Kursha particle gun and 0 to 50
		// gives the overloader.
		int num = UnityEngine.Random.Range(0, 100);
		if (num > 50)
		{
			this.addGunToShip(new GUNparticleKursha(), 2);
		}
		else
		{
			this.addGunToShip(new GUNoverloader(), 2);
		}
		this.weaponEnergy = 5;
		this.updateGuns();
		this.getGuns()[0].isPowered = true;
		this.getGuns()[0].autoFire = true;
		this.getGuns()[1].isPowered = true;
		this.getGuns()[1].autoFire = true;
		// Slot 2 is filled by either branch above, so the third gun is always present to power.
		this.getGuns()[2].isPowered = true;
		this.getGuns()[2].autoFire = true;
		this.baseAccuracy = 30;
		this.shipSaveName = "enemy_kursha_frigate";
	}
}
