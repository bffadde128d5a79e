/*
 * Reuses the human fighter as a probe, overriding speed, shields, armor, race, accuracy, sprites
 * and names while keeping each current value equal to its Orig counterpart.
 */
using UnityEngine;

public class Enemy_probe : ship_human_fighter1
{
	public Enemy_probe()
	{
		this.topSpeed = 14f;
		this.shields = 2f;
		this.shieldOrig = 2f;
		this.hasTactical = true;
		this.armor = 2f;
		this.armorOrig = 2f;
		this.race = "probe";
		this.baseAccuracy = 0;
		this.iconString = "icon_ship_probe";
		this.detailScanString = "scan_detailed_probe";
		this.oulineScanString = "scan_outline_probe";
		this.shipSaveName = "enemy_probe";
		this.shipName = "Probe";
	}
}
