/*
 * Defines the equippable disintegrator item, single-stack, bought for 10000 and sold for 4000; its
 * gun key and save name match the strings set in GUNdisintegrator.
 */
using UnityEngine;

public class CRINVdisintegrator : CRInventoryItem
{

	public CRINVdisintegrator ()
	{
		this.saveName = "inventory_disintegrator";
		this.setupAsGun("disintegrator");
		this.setSprite("inv_disintegrator");
		this.maxStack = 1;
		this.hoverInfo = "disintegrator";
		this.maxStack = 1;
		isEquip = true;
		this.detailString = "Nanobot fluid designed to slowly destroy ship hulls. " +
			"Slow reload time. Deals heavy damage over time. Req. 3 energy";
		this.itemName = "disintegrator";
		cost = 10000;
		this.sellCost = 4000;
	}
}
