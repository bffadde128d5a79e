/*
 * Builds a repair plate item flagged as healing and spaceship-only, with a heal amount of 30 and a
 * stack limit of 100.
 */
using UnityEngine;

public class INVarmorPlates : CRInventoryItem {
	
	public INVarmorPlates()
	{
		setSprite("INV_armorPlates");
		saveName = "armorplates";
		heals = true;
		healAmount = 30;
		maxStack = 100;
		isSpaceShipOnly = true;
		hoverInfo = "Repair Plates";
		detailString = "Light dynium repair plates. Repairs 30 armor";
		itemName = "armor plates";
		cost = 300;
		sellCost = 150;
		
	}
}
