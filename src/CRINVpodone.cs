/*
 * Builds the equippable nanobot pod weapon item: gun id, sprite, a stack limit of four, shop text
 * and a 7000 cost.
 */
using UnityEngine;

public class CRINVpodone : CRInventoryItem {
	
	public CRINVpodone()
	{
		saveName = "inventory_podone";
		setupAsGun("podone");
		setSprite("podone");
		hoverInfo = "pods";
		isEquip = true;
		maxStack = 4;
		detailString = "Suna nanobot weapon. Deals good damage over time to the enemy. Req. 2 energy";
		itemName = "Nano Pods";
		cost = 7000;
		sellCost = 2900;
		
	}
	
}
