/*
 * Defines the equippable NX rocket item, stacking to four; its gun key and save name match
 * GUNmissileKaidun's gunString and inventoryString.
 */
using UnityEngine;

public class CRINVmissile_kaidun : CRInventoryItem
{
	public CRINVmissile_kaidun()
	{
		this.saveName = "inventory_missile_kaidun";
		this.setupAsGun("missile_kaidun");
		this.setSprite("missilekaidun");
		this.hoverInfo = "missile";
		this.maxStack = 4;
		this.isEquip = true;
		this.detailString = "Experimental Kaidun rockets. 15 damage. req. 1 energy.";
		this.itemName = "NX Rocket";
		cost = 2000;
		this.sellCost = 1000;
	}
}
