/*
 * Builds the second scanner item through setupAsShipStation, with a sprite, a stack limit of four,
 * description text, a 4000 cost and a 1500 sell price.
 */
using UnityEngine;

public class CRINVscanner_human_two : CRInventoryItem {
	
	public CRINVscanner_human_two()
	{
		saveName = "inventory_station_scanner_huaman_two";
		setSprite("scan2");
		setupAsShipStation("station_scanner_huaman_two");
		hoverInfo = "scanner";
		maxStack = 4;
		detailString = "Moderately increases scan speed and weapon accuracy for the fleet. Improves map data. Req. 2 energy.";
		itemName = "Scanner MKII";
		cost = 4000;
		sellCost = 1500;
		
	}
	
}
