/// <summary>
/// Needle Pistol inventory item bound to the gun_needlepistol player gun, with detail text listing
/// 0.2 damage, cost 500 and sell price 125.
/// </summary>
public class INVgun_needlepistol : CRInventoryItem
{
	public INVgun_needlepistol()
	{
		saveName = "inventory_gun_needlepistol";
		
		setSprite("inventory_gun_needlepistol");
		
		setupAsPLayerGun("gun_needlepistol");
		
		hoverInfo 	= "Gun";
		detailString= "Shoots sharp Flechettes of plastic. Rapid fire, low damage, short range. 0.2 damage.";
		itemName	=  "Needle Pistol";
		cost 		= 500;
		sellCost 	= 125;
	}
}
