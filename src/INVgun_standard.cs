/// <summary>
/// Standard Pistol inventory item saved as inventory_gun_handgun and bound to gun_handgun, with the
/// standard pistol sprite, cost 2000 and sell price 500.
/// </summary>
public class INVgun_standard : CRInventoryItem
{
	public INVgun_standard()
	{
		saveName = "inventory_gun_handgun";
		
		setSprite("inventory_gun_standardpistol");
		
		setupAsPLayerGun("gun_handgun");
		
		hoverInfo 	= "Gun";
		detailString= "Standard human hand gun. Moderate power and range. 1 damage.";
		itemName	=  "Standard Pistol";
		cost 		= 2000;
		sellCost 	= 500;
	}
}
