/*
 * Builds the first scanner item through setupAsShipStation, with a sprite, a stack limit of four,
 * description text, a 2000 cost and a 500 sell price.
 */
using UnityEngine;

public class CRINVscanner_human_one : CRInventoryItem {
	
	public CRINVscanner_human_one()
	{
		saveName = "inventory_station_scanner_huaman_one";
		setSprite("inv_scan1");
		setupAsShipStation("station_scanner_huaman_one");
		hoverInfo = "scanner";
		maxStack = 4;
		detailString = "Slightly increases scan speed and weapon accuracy for the fleet. Improves map data. Req. 1 energy.";
		itemName = "Scanner";
		cost = 2000;
		sellCost = 500;
		
	}
	
}
