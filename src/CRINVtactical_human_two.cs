/*
 * Builds the second tactical upgrade item through setupAsShipStation, with a sprite, a stack limit
 * of four, text, a 4000 cost and a 1500 sell price.
 */
using UnityEngine;

public class CRINVtactical_human_two : CRInventoryItem 
{
	public CRINVtactical_human_two()
	{
		saveName = "inventory_station_tactical_huaman_two";
		setSprite("tact2");
		setupAsShipStation("station_tactical_huaman_two");
		hoverInfo = "Tactical";
		maxStack = 4;
		detailString = "Moderately Improves weapon damage for the Fleet. Req. 2 energy.";
		itemName = "Tactical MKII";
		cost = 4000;
		sellCost = 1500;
		
	}
}
