/*
 * Defines the equippable rocket pod item, stacking to four; its gun key and save name match
 * GUNmissileClassOne's gunString and inventoryString.
 */
using UnityEngine;

public class CRINVmissile_human_one : CRInventoryItem
{
	public CRINVmissile_human_one()
	{
		this.saveName = "inventory_missile_one";
		this.setupAsGun("missile_one");
		this.setSprite("missileone");
		this.hoverInfo = "missile";
		this.maxStack = 4;
		this.isEquip = true;
		this.detailString = "Powerful Unguided rockets. 12 damage. Req: 1 energy.";
		this.itemName = "Rocket Pod";
		cost = 1500;
		this.sellCost = 750;
	}
}
