/*
 * Inventory item for the +50 HP upgrade, keyed "hp50" like upgrade_hp50, costing 6000 and selling
 * for 2000.
 */
using UnityEngine;

public class invupgrade_hp50:CRInventoryItem
{
	public invupgrade_hp50()
	{
		saveName = "inventory_hp50";
		setupAsUpgrade("hp50");
		setSprite("boost_50hp");
		hoverInfo = "hp +50";
		maxStack = 1;
		isUpgrade = true;
		detailString = "One time Augment. Adds +50 to a crew member's HP";
		itemName = "hp + 50";
		cost = 6000;
		sellCost = 2000;
	}
}
