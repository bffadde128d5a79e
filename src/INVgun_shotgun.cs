/// <summary>
/// Shotgun inventory item bound to the gun_shotgun player gun, with its sprite, detail text listing
/// 2.5 damage, cost 3000 and sell price 1000.
/// </summary>
public class INVgun_shotgun : CRInventoryItem
{
	public INVgun_shotgun()
	{
		saveName = "inventory_gun_shotgun";
		
		setSprite("inventory_gun_shotgun");
		
		setupAsPLayerGun("gun_shotgun");
		
		hoverInfo 	= "Gun";
		detailString= "Great for hanging over a pub! heavy damage, short range. 2.5 damage.";
		itemName	=  "Shotgun";
		cost 		= 3000;
		sellCost 	= 1000;
	}
}
