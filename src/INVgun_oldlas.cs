/// <summary>
/// Inventory item saved as inventory_gun_oldlasgun and bound to gun_oldlasgun with the
/// inventory_gun_lasgun sprite, with cost 4000 and sell price 1000.
/// </summary>
public class INVgun_oldlas : CRInventoryItem
{
	public INVgun_oldlas()
	{
		saveName = "inventory_gun_oldlasgun";
		
		setSprite("inventory_gun_lasgun");
		
		setupAsPLayerGun("gun_oldlasgun");
		
		hoverInfo 	= "Gun";
		detailString= "Old Empire laser rifle. Rapid fire stream, low damage, Recharges ammo.";
		itemName	=  "Old Empire Laser";
		cost 		= 4000;
		sellCost 	= 1000;
	}
}
