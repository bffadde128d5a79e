/*
 * Defines the equippable artillery inventory item, single-stack; its gun key "artillery" and its
 * save name match the gunString and inventoryString that GUNArtillery sets.
 */
using UnityEngine;

public class CRINVartillery : CRInventoryItem
{

	public CRINVartillery ()
	{
		this.saveName = "inventory_artillery";
		this.setupAsGun("artillery");
		this.setSprite("inv_artillery");
		this.maxStack = 1;
		this.hoverInfo = "Artillery";
		this.maxStack = 1;
		isEquip = true;
		this.detailString = "High power projectile. Fast speed, punches straight through enemies. 30 damange, reduced by each object it passes through. Req. 3 energy";
		this.itemName = "Artillery";
		cost = 10000;
		this.sellCost = 4000;
	}
}
