/*
 * Defines the stove, the middle food station tier, stacking to four, bought for 1500 and sold for
 * 250.
 */
using UnityEngine;

public class CRINVfood_human_two : CRInventoryItem
{
	public CRINVfood_human_two()
	{
		this.saveName = "inventory_station_food_huaman_two";
		this.setupAsShipStation ("station_food_huaman_two");
		this.setSprite("stove");
		this.hoverInfo = "Food";
		this.maxStack = 4;
		this.detailString = "Moderate level Food station. Req. 2 energy.";
		this.itemName = "Stove";
		cost = 1500;
		this.sellCost = 250;
	}
}
