/*
 * Defines the equippable death beam item, single-stack; its gun key and save name match the
 * gunString and inventoryString that GUNdeathbeam sets.
 */
using UnityEngine;

public class CRINVdeathbeam : CRInventoryItem
{

	public CRINVdeathbeam ()
	{
		this.saveName = "inventory_deathbeam";
		this.setupAsGun("deathbeam");
		this.setSprite("deathbeam");
		this.maxStack = 1;
		this.hoverInfo = "Death Beam";
		this.maxStack = 1;
		isEquip = true;
		this.detailString = "High powered beam weapon designed to kill. Fast speed, slow reload time. (5x Weapon Energy) damage. Req. 3 energy";
		this.itemName = "Death Beam";
		cost = 10000;
		this.sellCost = 4000;
	}
}
