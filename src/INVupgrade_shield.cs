/*
 * Inventory item for the shield upgrade, using the same "shield" key and save name as
 * Upgrade_shield.
 */
using UnityEngine;

public class INVupgrade_shield:CRInventoryItem
{
	public INVupgrade_shield()
	{
		saveName = "inventory_shield";
		setupAsUpgrade("shield");
		setSprite("boost_shield");
		hoverInfo= "Shield";
		maxStack = 1;
		isUpgrade = true;
		detailString = "One time Augment. Gives crewmen a 10hp shield";
		itemName =  "Shield";
		cost = 8000;
		sellCost = 2000;
	}

}
