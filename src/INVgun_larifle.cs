/*
 * Lever Action Rifle inventory item bound to the gun_larifle player gun and drawn with the
 * inventory_gun_parifle sprite, with detail text, cost 4000 and sell price 1000.
 */
using System;


public class INVgun_larifle : CRInventoryItem
{
	public INVgun_larifle()
	{
		saveName = "inventory_gun_larifle";
		
		setSprite("inventory_gun_parifle");
		
		setupAsPLayerGun("gun_larifle");
		
		hoverInfo 	= "Gun";
		detailString= "The only rifle made and used in the New Terra colonies. Medium range, variable power, auto recharges. 1 - 3 damage.";
		itemName	=  "Lever Action Rifle";
		cost 		= 4000;
		sellCost 	= 1000;
	}
}
