/*
 * Builds the first tactical upgrade item through setupAsShipStation, with a sprite, a stack limit
 * of four, text, a 2000 cost and a 500 sell price.
 */
using UnityEngine;

public class CRINVtactical_human_one : CRInventoryItem 
{
	public CRINVtactical_human_one()
	{
		saveName = "inventory_station_tactical_huaman_one";
		setSprite("inv_tact1");
		setupAsShipStation("station_tactical_huaman_one");
		hoverInfo = "Tactical";
		maxStack = 4;
		detailString = "slightly Improves weapon damage for the Fleet. Req. 1 energy.";
		itemName = "Tactical";
		cost = 2000;
		sellCost = 500;
		
	}
}
