/*
 * Builds an equippable projectile weapon item. Its shop name and sprite differ from its save key
 * and gun id, and it costs 600 and sells for 150.
 */
using UnityEngine;

public class CRINVprojectil_anoa_one : CRInventoryItem {
	
	public CRINVprojectil_anoa_one()
	{
		saveName = "inventory_projectile_anoa";
		setupAsGun("projectile_anoa");
		setSprite("mg15");
		hoverInfo = "projectile";
		maxStack = 4;
		isEquip = true;
		detailString = "Anoa low tech projectile cannon.  3x 2 damage. Req. 1 energy";
		itemName = "15mm Machine Gun";
		cost = 600;
		sellCost = 150;
		
	}
	
}
