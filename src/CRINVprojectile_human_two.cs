/*
 * Builds the equippable 30mm gatling weapon item: gun id, sprite, stack limit, description, a 2500
 * cost and a 1000 sell price.
 */
using UnityEngine;

public class CRINVprojectile_human_two : CRInventoryItem {
	
	public CRINVprojectile_human_two()
	{
		saveName = "inventory_projectile_two";
		setupAsGun("projectile_two");
		setSprite("30mmgat");
		maxStack = 5;
		hoverInfo = "projectile";
		maxStack = 4;
		isEquip = true;
		detailString = "Medium projectile cannon.  3x 5 damage. Req. 1 energy";
		itemName = "30mm Gatling Cannon";
		cost = 2500;
		sellCost = 1000;
		
	}
	
}
