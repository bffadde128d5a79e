/*
 * Defines the med bay, the middle medical station tier, stacking to four, bought for 1500 and sold
 * for 700.
 */
using UnityEngine;

public class CRINVmedcial_human_2 : CRInventoryItem
{
	public CRINVmedcial_human_2()
	{
		this.saveName = "inventory_station_medical_huaman_two";
		this.setSprite("INVmed2");
		this.setupAsShipStation("station_medical_huaman_two");
		this.hoverInfo = "medical";
		this.maxStack = 4;
		this.detailString = "Moderately heals crew when used. Req. 2 energy.";
		this.itemName = "Med Bay";
		cost = 1500;
		this.sellCost = 700;
	}
}
