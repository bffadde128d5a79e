/*
 * Defines the third navigation station tier, which stacks only to two and is priced at 8000 to buy
 * and 3000 to sell.
 */
using UnityEngine;

public class CRINVnavigation_three : CRInventoryItem
{
	public CRINVnavigation_three()
	{
		this.saveName = "inventory_station_navigation_huaman_three";
		this.setSprite("INV_nav3");
		this.setupAsShipStation("station_navigation_huaman_three");
		this.hoverInfo = "navigation";
		this.maxStack = 2;
		this.detailString = "Greatly Improves engine speed for the Fleet. Req. 2 energy.";
		this.itemName = "Navigation MKIII";
		cost = 8000;
		this.sellCost = 3000;
	}

}
