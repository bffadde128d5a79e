/*
 * Inventory item for the Temporal Stone upgrade. Its key "psychic" and its save name match
 * upgrade_psychic, and it costs 8000 to buy and 2000 to sell.
 */
using UnityEngine;

public class INVupgrade_psychic:CRInventoryItem
{
	public INVupgrade_psychic()
	{
		saveName = "inventory_psychic";
		setupAsUpgrade("psychic");
		setSprite("boost_psychic");
		hoverInfo = "Temporal Stone";
		maxStack = 1;
		isUpgrade = true;
		detailString = "One time Augment. Give's crewmen perception of space time, allowing them to sometimes predict and dodge attacks";
		itemName =  "Temporal Stone";
		cost = 8000;
		sellCost = 2000;
	}
}
