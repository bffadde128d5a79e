/*
 * Defines the medical box, the lowest medical station tier, stacking to four, bought for 1000 and
 * sold for 200.
 */
using UnityEngine;

public class CRINVmedical_human_one : CRInventoryItem
{

	public CRINVmedical_human_one()
	{
		this.saveName = "inventory_station_medical_huaman_one";
		this.setSprite("INVmed1");
		this.setupAsShipStation("station_medical_huaman_one");
		this.hoverInfo = "medical";
		this.maxStack = 4;
		this.detailString = "Slowly heals crew when used. Energy: 1";
		this.itemName = "Medical Box";
		cost = 1000;
		this.sellCost = 200;
	}
}
