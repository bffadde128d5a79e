/*
 * Defines the top engineering station tier, which stacks only to two, unlike the four of the lower
 * tiers, and is priced at 8000 to buy and 3000 to sell.
 */
using UnityEngine;

public class CRINVengineering_human_three : CRInventoryItem
{
	public CRINVengineering_human_three()
	{
		this.saveName = "inventory_station_engineering_huaman_three";
		this.setSprite("inv_eng3");
		this.setupAsShipStation("station_engineering_huaman_three");
		this.hoverInfo = "engineering";
		this.maxStack = 2;
		this.detailString = "Greatly increases repair speeds " +
			"and quickly repairs armor over time. Req. 2 energy.";
		this.itemName = "Engineering MkIII";
		cost = 8000;
		this.sellCost = 3000;
	}
}
