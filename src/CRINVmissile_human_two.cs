/*
 * Defines the second rocket pod item, equippable and stacking to four; its gun key and save name
 * match GunMissileClassTwo's gunString and inventoryString.
 */
using UnityEngine;

public class CRINVmissile_human_two : CRInventoryItem
{
	public CRINVmissile_human_two()
	{
		this.saveName = "inventory_missile_two";
		this.setupAsGun("missile_two");
		this.setSprite("missiletwo");
		this.hoverInfo = "missile";
		this.maxStack = 4;
		this.isEquip = true;
		this.detailString = "Dual Rocket Cannons. 2x 15 damage. Req. 2 energy.";
		this.itemName = "Rocket Pod";
		cost = 1500;
		this.sellCost = 750;
	}
}
