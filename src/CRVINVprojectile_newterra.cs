/*
 * Builds an equippable broadside projectile weapon item in its constructor: gun id, sprite, stack
 * limit, description, a 2500 cost and a 1000 sell price.
 */
using UnityEngine;

public class CRVINVprojectile_newterra : CRInventoryItem {
	
	public CRVINVprojectile_newterra()
	{
		saveName = "inventory_projectile_newterra";
		setupAsGun("projectile_newterra");
		setSprite("20mmarray");
		maxStack = 5;
		hoverInfo = "projectile";
		maxStack = 4;
		isEquip = true;
		detailString = "Broadside mounted Cannons. Fires volleys of low power bullets. 6x 3 damage. Req. 2 power";
		itemName = "30mm Gatling Cannon";
		cost = 2500;
		sellCost = 1000;
		
	}
}
