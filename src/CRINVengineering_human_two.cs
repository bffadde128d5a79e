/*
 * Defines the middle engineering station tier, stacking to four and priced at 4000 to buy and 1500
 * to sell, between the first and third tiers.
 */
using UnityEngine;

public class CRINVengineering_human_two : CRInventoryItem
{
	public CRINVengineering_human_two()
	{
		this.saveName = "inventory_station_engineering_huaman_two";
		this.setSprite("INV_engblock");
		this.setupAsShipStation("station_engineering_huaman_two");
		this.hoverInfo = "engineering";
		this.maxStack = 4;
		this.detailString = "Moderately increases repair speeds and repairs " +
			"armor over time. Req. 2 energy.";
		this.itemName = "Engineering MkII";
		cost = 4000;
		this.sellCost = 1500;
	}
}
