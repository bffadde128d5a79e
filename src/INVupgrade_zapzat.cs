/*
 * Inventory item for the Zap Zat upgrade; its "zapzat" key, save name and sprite match
 * upgrade_zapzat.
 */
using UnityEngine;

public class INVupgrade_zapzat:CRInventoryItem
{
	public INVupgrade_zapzat()
	{
		saveName = "inventory_zapzat";
		setupAsUpgrade("zapzat");
		setSprite("boost_zapzat");
		hoverInfo = "Zap Zat";
		maxStack = 1;
		isUpgrade = true;
		detailString = "One time Augment. Gives crewmen a personal satellite with a low power laser.";
		itemName = "Zap Zat";
		cost = 8000;
		sellCost = 2000;
	}
}
