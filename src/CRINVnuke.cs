/*
 * Defines the equippable, single-stack nuke item, costing 10000; its gun key and save name match
 * GUNnuke's gunString and inventoryString.
 */
using UnityEngine;

public class CRINVnuke : CRInventoryItem
{

	public CRINVnuke ()
	{
		this.saveName = "inventory_nuke";
		this.setupAsGun("nuke");
		this.setSprite("invnuke");
		this.maxStack = 1;
		this.hoverInfo = "nuke";
		this.maxStack = 1;
		isEquip = true;
		this.detailString = "Deadly atomic explosive. Very slow reload time. 60 damage. Req. 3 energy.";
		this.itemName = "Nuke";
		cost = 10000;
		this.sellCost = 4000;
	}
}
