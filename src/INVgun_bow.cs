/// <summary>
/// Bow inventory item that binds the gun_bow player gun, uses the inventory_gun_archer sprite,
/// costs 4000 and sells for 2000.
/// </summary>
public class INVgun_bow : CRInventoryItem
{
	public INVgun_bow()
	{
		saveName = "inventory_gun_bow";
		
		setSprite("inventory_gun_archer");
		
		setupAsPLayerGun("gun_bow");
		
		hoverInfo 	= "Gun";
		detailString= "An elegant weapon for a more civilized age. Slow recharge. 3 damage";
		itemName	=  "Bow";
		cost 		= 4000;
		sellCost 	= 2000;
	}
}
