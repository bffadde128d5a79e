/*
 * Defines the equippable overloader item, single-stack; its gun key and save name match
 * GUNoverloader's gunString and inventoryString, and it is bought for 5000 and sold for 2000.
 */
using UnityEngine;

public class CRINVoverloader : CRInventoryItem
{

	public CRINVoverloader ()
	{
		this.saveName = "inventory_overloader";
		this.setupAsGun("overloader");
		this.setSprite("overloader");
		this.maxStack = 1;
		this.hoverInfo = "Engine Overloader";
		this.maxStack = 1;
		isEquip = true;
		this.detailString = "Overloads enemy inertial dampening." +
			"  Slightly reduces enemy engine speed. Req. 1 energy.";
		this.itemName = "Overloader";
		cost = 5000;
		this.sellCost = 2000;
	}
}
