/*
 * Defines the first navigation station tier, stacking to four and priced at 2000 to buy and 500 to
 * sell; the third tier is CRINVnavigation_three.
 */
using UnityEngine;

public class CRINVnavigation_human_one : CRInventoryItem
{
	public CRINVnavigation_human_one()
	{
		this.saveName = "inventory_station_navigation_huaman_one";
		this.setSprite("inv_nav1");
		this.setupAsShipStation("station_navigation_huaman_one");
		this.hoverInfo = "navigation";
		this.maxStack = 4;
		this.detailString = "Slightly Improves engine speed for the Fleet. Req. 1 energy.";
		this.itemName = "Navigation";
		cost = 2000;
		this.sellCost = 500;
	}

}
