/*
 * Defines the equippable engine kill switch item, single-stack; its gun key and save name match
 * GUNkillswitch's gunString and inventoryString, and it is bought for 10000 and sold for 4000.
 */
using UnityEngine;

public class CRINVkillswitch : CRInventoryItem
{

	public CRINVkillswitch ()
	{
		this.saveName = "inventory_killswitch";
		this.setupAsGun("killswitch");
		this.setSprite("inv_killswitch");
		this.maxStack = 1;
		this.hoverInfo = "Engine Kill Switch";
		this.maxStack = 1;
		isEquip = true;
		this.detailString = "A special encrypted code which can totally " +
			"cut off enemy engines for a short time. Req. 3 energy.";
		this.itemName = "Engine Kill Switch";
		cost = 10000;
		this.sellCost = 4000;
	}
}
