/*
 * Builds the second stasis tube item in its constructor: station id, sprite, a stack limit of
 * four, text, and prices of 4000 and 1500.
 */
using UnityEngine;

public class CRINVsleep_human_two : CRInventoryItem {
	
	public CRINVsleep_human_two()
	{
		saveName = "inventory_station_sleep_huaman_two";
		setupAsShipStation("station_sleep_huaman_two");
		setSprite("INV_sleeper");
		hoverInfo = "Sleep II";
		maxStack = 4;
		detailString = "Moderate sleeping station. Req. 2 energy.";
		itemName = "Stasis Tube mkII";
		cost = 4000;
		sellCost = 1500;
		
	}
}
