/*
 * Builds the navigation upgrade item in its constructor: it sets the save key, sprite, ship
 * station id, a stack limit of four, display text and prices.
 */
using UnityEngine;

public class CRInvnavigation_human_two : CRInventoryItem 
{
	
	public CRInvnavigation_human_two()
	{
		saveName = "inventory_station_navigation_huaman_two";
		setSprite("INV_navglobe");
		setupAsShipStation("station_navigation_huaman_two");
		hoverInfo = "navigation";
		maxStack = 4;
		detailString = "Moderately Improves engine speed for the Fleet. Req. 2 energy.";
		itemName = "Navigation MKII";
		cost = 4000;
		sellCost = 1500;
	}
}
