/// <summary>
/// Inventory item bound to gun_laspistol that shows the name Old Empire Laser with the
/// inventory_gun_lasp sprite, with cost 4000 and sell price 1000.
/// </summary>
public class INVgun_laspistol : CRInventoryItem
{
	public INVgun_laspistol()
	{
		saveName = "inventory_gun_laspistol";
		
		setSprite("inventory_gun_lasp");
		
		setupAsPLayerGun("gun_laspistol");
		
		hoverInfo 	= "Gun";
		detailString= "Standard Kaidun mining pistol. Rapid fire stream, low damage, Recharges ammo.";
		itemName	=  "Old Empire Laser";
		cost 		= 4000;
		sellCost 	= 1000;
	}
}
