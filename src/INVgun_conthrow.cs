/// <summary>
/// Confetti Gun inventory item bound to the gun_conthrow player gun, with its sprite, detail text,
/// cost 4000 and sell price 2000.
/// </summary>
public class INVgun_conthrow : CRInventoryItem
{
	public INVgun_conthrow()
	{
		saveName = "inventory_gun_conthrow";
		
		setSprite("inventory_gun_conthrow");
		
		setupAsPLayerGun("gun_conthrow");
		
		hoverInfo 	= "Gun";
		detailString= "A festive gun designed to bring happiness instead of death.";
		itemName	=  "Confetti Gun";
		cost 		= 4000;
		sellCost 	= 2000;
	}
}
