/*
 * Builds the equippable 20mm gatling weapon item in its constructor: gun id, sprite, a stack limit
 * of four, text and prices.
 */
using UnityEngine;

public class CRINVprojectile_human_one : CRInventoryItem {
	
	public CRINVprojectile_human_one()
	{
		saveName = "inventory_projectile_one";
		setupAsGun("projectile_one");
		setSprite("20mmgat");
		hoverInfo = "projectile";
		maxStack = 4;
		isEquip = true;
		detailString = "Projectile pea shooter.  2x 3 damage. Req. 1 energy";
		itemName = "20mm Gatling Cannon";
		cost = 900;
		sellCost = 200;
		
	}
	
}
