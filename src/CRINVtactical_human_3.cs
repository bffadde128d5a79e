/*
 * Builds the third tactical upgrade item through setupAsShipStation, with a sprite, a stack limit
 * of four, text, an 8000 cost and a 3000 sell price.
 */
using UnityEngine;

public class CRINVtactical_human_3 : CRInventoryItem 
{
	public CRINVtactical_human_3()
	{
		saveName = "inventory_station_tactical_huaman_three";
		setSprite("inv_tact3");
		setupAsShipStation("station_tactical_huaman_three");
		hoverInfo = "Tactical";
		maxStack = 4;
		detailString = "Greatly Improves weapon damage for the Fleet. Req. 2 energy.";
		itemName = "Tactical MKIII";
		cost = 8000;
		sellCost = 3000;
		
	}
}
