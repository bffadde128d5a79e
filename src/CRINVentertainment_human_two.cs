/*
 * Defines the TV, the middle entertainment station tier, stacking to four, bought for 1500 and
 * sold for 250.
 */
using UnityEngine;

public class CRINVentertainment_human_two : CRInventoryItem
{
	public CRINVentertainment_human_two()
	{
		this.saveName = "inventory_station_entertainment_huaman_two";
		this.setupAsShipStation ("station_entertainment_huaman_two");
		this.setSprite("tv");
		this.hoverInfo = "Tv";
		this.maxStack = 4;
		this.detailString = "Moderate Entertainment. Req. 2 energy.";
		this.itemName = "Tv";
		cost = 1500;
		this.sellCost = 250;
	}
}
