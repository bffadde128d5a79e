/// <summary>
/// Shrap Gun inventory item bound to gun_shrapgun, whose detail text lists bursts of 0.4 damage
/// shots, with cost 5000 and sell price 2000.
/// </summary>
public class INVgun_shrapgun : CRInventoryItem
{
	public INVgun_shrapgun()
	{
		saveName = "inventory_gun_shrapgun";
		
		setSprite("inventory_gun_shrapgun");
		
		setupAsPLayerGun("gun_shrapgun");
		
		hoverInfo 	= "Gun";
		detailString= "Fastest gun in the galaxy. Fires bursts of low damage bullets.5x 0.4 damage.";
		itemName	=  "Shrap Gun";
		cost 		= 5000;
		sellCost 	= 2000;
	}
}
