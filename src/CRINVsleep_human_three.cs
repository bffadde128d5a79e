/*
 * Builds the third stasis tube item with a stack limit of two, a station id, a sprite, text, a
 * 6000 cost and a 2000 sell price.
 */
using UnityEngine;

public class CRINVsleep_human_three : CRInventoryItem {
	
	public CRINVsleep_human_three()
	{
		saveName = "inventory_station_sleep_huaman_three";
		setupAsShipStation("station_sleep_huaman_three");
		setSprite("inv_sleep3");
		hoverInfo = "Sleep III";
		maxStack = 2;
		detailString = "Highly advanced Sleeping station. Req. 3 energy.";
		itemName = "Stasis Tube mkIII";
		cost = 6000;
		sellCost = 2000;
		
	}
	
}
