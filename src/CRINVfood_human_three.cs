/*
 * Defines the kitchenette, the top food station tier, which stacks only to two and is bought for
 * 6000 and sold for 2000.
 */
using UnityEngine;

public class CRINVfood_human_three : CRInventoryItem
{
	public CRINVfood_human_three()
	{
		this.saveName = "inventory_station_food_huaman_three";
		this.setupAsShipStation ("station_food_huaman_three");
		this.setSprite("inv_food3");
		this.hoverInfo = "Food";
		this.maxStack = 2;
		this.detailString = "high quality food station. Req. 2 energy.";
		this.itemName = "Kitchenette";
		cost = 6000;
		this.sellCost = 2000;
	}
}
