/*
 * Defines the MKIII scanner inventory item, set up as a ship station, stacking to two, bought for
 * 8000 and sold for 3000.
 */
using UnityEngine;

public class CRINV_scanner_human_three : CRInventoryItem
{
	public CRINV_scanner_human_three()
	{
		this.saveName = "inventory_station_scanner_huaman_three";
		this.setSprite("inv_scan3");
		this.setupAsShipStation("station_scanner_huaman_three");
		this.hoverInfo  = "scanner";
		this.maxStack = 2;
		this.detailString = "Greatly increases scan speed " +
			"and weapon accuracy for the fleet. Improves map data. Req. 2 energy.";
		this.itemName = "Scanner MKIII";
		cost = 8000;
		this.sellCost = 3000;
	}
}
