/// <summary>
/// Pocket Game inventory item set up as a player gun whose detail text lists no damage, with Pocket
/// Game hover text, cost 3000 and sell price 2000.
/// </summary>
public class INVgun_gb : CRInventoryItem
{
	public INVgun_gb()
	{
		saveName = "inventory_gun_gameboy";
		
		setSprite("inventory_gun_gameboy");
		
		setupAsPLayerGun("gun_gameboy");
		
		hoverInfo 	= "Pocket Game";
		detailString= "The latest in portable entertainment. Hard to see in bad lighting. Crewmen is always entertained while equipped. No damage. ";
		itemName	=  "Pocket Game";
		cost 		= 3000;
		sellCost 	= 2000;
	}
}
