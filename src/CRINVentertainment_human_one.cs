/*
 * Defines the jukebox, the lowest entertainment station tier, stacking to four and priced at 750
 * to buy and 150 to sell.
 */
using UnityEngine;

public class CRINVentertainment_human_one : CRInventoryItem
{
	public CRINVentertainment_human_one()
	{
		this.saveName = "inventory_station_entertainment_huaman_one";
		this.setupAsShipStation ("station_entertainment_huaman_one");
		this.setSprite("inv_juke");
		this.hoverInfo = "Jukebox";
		this.maxStack = 4;
		this.detailString = "Low quality entertainment. Req. 1 energy.";
		this.itemName = "Jukebox";
		cost = 750;
		this.sellCost = 150;
	}
}
