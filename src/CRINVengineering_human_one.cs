/*
 * Defines the first engineering ship station item, stacking to four; it is the cheapest of the
 * three engineering tiers, at 2000 to buy and 750 to sell.
 */
using UnityEngine;

public class CRINVengineering_human_one : CRInventoryItem
{
	public CRINVengineering_human_one()
	{
		this.saveName = "inventory_station_engineering_huaman_one";
		this.setSprite("inv_eng1");
		this.setupAsShipStation("station_engineering_huaman_one");
		this.hoverInfo = "engineering";
		this.maxStack = 4;
		this.detailString = "Slightly increases repair speeds and slowly repairs " +
			"armor over time. Req. 1 energy.";
		this.itemName = "Engineering";
		cost = 2000;
		this.sellCost = 750;
	}
}
