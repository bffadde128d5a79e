/*
 * Defines the fridge, the lowest food station tier, stacking to four, bought for 750 and sold for
 * 150.
 */
using UnityEngine;

public class CRINVfood_human_one : CRInventoryItem
{
	public CRINVfood_human_one()
	{
		this.saveName = "inventory_station_food_huaman_one";
		this.setupAsShipStation ("station_food_huaman_one");
		this.setSprite("inv_fridge");
		this.hoverInfo = "Food";
		this.maxStack = 4;
		this.detailString = "Low quality food. Req. 1 energy.";
		this.itemName = "Fridge";
		cost = 750;
		this.sellCost = 150;
	}
}
