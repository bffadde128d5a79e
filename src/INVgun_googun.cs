/// <summary>
/// Goo Gun inventory item bound to gun_googun, whose detail text says it holds enemies without
/// damage, with cost 2000 and sell price 500.
/// </summary>
public class INVgun_googun : CRInventoryItem
{
	public INVgun_googun()
	{
		saveName = "inventory_gun_googun";
		
		setSprite("inventory_gun_googun");
		
		setupAsPLayerGun("gun_googun");
		
		hoverInfo 	= "Gun";
		detailString= "Super goo gun. Sticks enemies in place for a short time. No damage.";
		itemName	=  "Goo Gun";
		cost 		= 2000;
		sellCost 	= 500;
	}
}
