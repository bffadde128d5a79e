/*
 * Defines the equippable nano-deconstructor item, stacking to four and bought for 5000; its gun
 * key and save name match GUNnanodeconstructor's gunString and inventoryString.
 */
using UnityEngine;

public class CRINVnanoDeconstructor : CRInventoryItem
{
	public CRINVnanoDeconstructor()
	{
		this.saveName = "inventory_nano_Deconstructor";
		this.setupAsGun("nano_Deconstructor");
		this.setSprite("nanodecon");
		this.hoverInfo = "nano";
		this.isEquip = true;
		this.maxStack = 4;
		this.detailString = "Illegal nanobot weapon. Deals minor damage " +
			"over time to the enemy. Req. 2 energy";
		this.itemName = "Nano-Deconstructor";
		cost = 5000;
		this.sellCost = 1900;
	}
}
