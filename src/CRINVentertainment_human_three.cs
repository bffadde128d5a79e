/*
 * Defines the game console, the top entertainment station tier, which stacks only to two, costs
 * 4000 and sells back for 1500.
 */
using UnityEngine;

public class CRINVentertainment_human_three : CRInventoryItem
{
	public CRINVentertainment_human_three()
	{
		this.saveName = "inventory_station_entertainment_huaman_three";
		this.setupAsShipStation ("station_entertainment_huaman_three");
		this.setSprite("inv_entertainment3");
		this.hoverInfo = "Game Console";
		this.maxStack = 2;
		this.detailString = "Highly advanced Enertainment. Req. 3 energy.";
		this.itemName = "Game Console";
		cost = 4000;
		this.sellCost = 1500;
	}
}
