/*
 * Builds a Kursha fighter straight from Ship, so unlike the derived enemies it supplies its own
 * base stats, race, icon and scan sprites, cost, names, debris and scan time before adding loot
 * and its single particle gun.
 */
using UnityEngine;

public class Enemy_kursha_fighter : Ship
{
	public Enemy_kursha_fighter()
	{
		// The six arguments go to Ship.setupBaseStats in its parameter order; the other
		// Ship-derived enemies here call it first too.
		this.setupBaseStats(10f, 4f, 8, 8f, 4f, 1);
		this.race = "kursha";
		this.hasTactical = true;
		this.iconString = "icon_ship_kursha_fighter";
		this.detailScanString = "scan_detailed_kurshafighter";
		this.oulineScanString = "scan_outline_kurshafighter";
		this.cost = 15000;
		this.shipName = "Kursha Fighter";
		this.unknownName = "Unknown fighter";
		this.debrisAmount = 4;
		this.scanTime = 25f;
		this.addItemToLootList("inventory_particle_kursha", "particle");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addItemToLootList("armorplates", "repair plates");
		this.addGunToShip(new GUNparticleKursha(), 0);
		this.weaponEnergy = 2;
		this.updateGuns();
		this.getGuns()[0].isPowered = true;
		this.getGuns()[0].autoFire = true;
		// At 15 this is lower than the 30 used by the Kursha corvette and frigate.
		this.baseAccuracy = 15;
		this.shipSaveName = "enemy_kursha_fighter";
	}
}
