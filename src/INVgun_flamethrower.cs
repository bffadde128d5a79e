/// <summary>
/// Flamethrower inventory item bound to the gun_flamethrower player gun, with its sprite, detail
/// text, cost 4000 and sell price 1500.
/// </summary>
public class INVgun_flamethrower : CRInventoryItem
{
	public INVgun_flamethrower()
	{
		saveName = "inventory_gun_flamethrower";
		
		setSprite("inventory_gun_flamethrower");
		
		setupAsPLayerGun("gun_flamethrower");
		
		hoverInfo 	= "Gun";
		detailString= "Designed to burn down close range enemies. Causes damager over time.";
		itemName	=  "Flamethrower";
		cost 		= 4000;
		sellCost 	= 1500;
	}
}
