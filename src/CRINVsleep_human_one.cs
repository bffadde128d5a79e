/*
 * Builds the basic stasis tube item: station id, sprite, a stack limit of four, text, and prices
 * of 750 and 200.
 */
using UnityEngine;

public class CRINVsleep_human_one : CRInventoryItem {
	
	public CRINVsleep_human_one()
	{
		saveName = "inventory_station_sleep_huaman_one";
		setupAsShipStation("station_sleep_huaman_one");
		setSprite("inv_sleep0");
		hoverInfo = "Sleep";
		maxStack = 4;
		detailString = "Basic Sleep station. Req. 1 energy.";
		itemName = "Stasis Tube";
		cost = 750;
		sellCost = 200;
		
	}
	
}
