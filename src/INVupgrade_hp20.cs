/*
 * Inventory item for the +20 HP upgrade, keyed "hp20" like Upgrade_hp20 and limited to a stack of
 * one.
 */
using UnityEngine;

public class INVupgrade_hp20:CRInventoryItem
{

	public INVupgrade_hp20()
	{
		saveName = "inventory_hp20";
		setupAsUpgrade("hp20");
		setSprite("boost_20hp");
		hoverInfo = "hp +20";
		maxStack = 1;
		isUpgrade = true;
		detailString = "One time Augment. Adds +20 to a crew member's HP";
		itemName = "hp + 20";
		cost = 5000;
		sellCost = 1000;
	}
}
