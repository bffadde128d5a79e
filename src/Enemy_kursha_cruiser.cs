/*
 * Turns the base Kursha cruiser into an enemy: a loot list with eight repair-plate entries, a
 * death beam in slot 0 and a particle gun in slot 1, target swapping, engineering at 25, tactical
 * scanning and an accuracy of 20, with both guns powered and set to auto-fire after updateGuns().
 */
using UnityEngine;

public class Enemy_kursha_cruiser : Ship_kursha_cruiser
{
	public Enemy_kursha_cruiser()
	{
		this.addItemToLootList("inventory_station_sleep_huaman_three", "Sleep");
		this.addItemToLootList("inventory_station_tactical_huaman_three", "Tactical");
		this.addItemToLootList("inventory_particle_kursha", "Death Beam");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addGunToShip(new GUNdeathbeam(), 0);
		this.addGunToShip(new GUNparticleClassOne(), 1);
		this.weaponEnergy = 5;
		this.updateGuns();
		// Set after updateGuns(), alongside the engineering values, before the guns are powered.
		this.swapsTargets = true;
		this.hasEngineering = true;
		this.engAMT = 25f;
		this.getGuns()[0].isPowered = true;
		this.getGuns()[0].autoFire = true;
		this.getGuns()[1].isPowered = true;
		this.getGuns()[1].autoFire = true;
		this.hasTactical = true;
		this.baseAccuracy = 20;
		this.shipSaveName = "enemy_kursha_cruiser";
	}
}
