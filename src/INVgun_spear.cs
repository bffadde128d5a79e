/// <summary>
/// Hunting Spear inventory item bound to the gun_spear player gun, using lowercase spear hover
/// text, with cost 2000 and sell price 700.
/// </summary>
public class INVgun_spear : CRInventoryItem
{
	public INVgun_spear()
	{
		saveName = "inventory_gun_spear";
		
		setSprite("inventory_gun_spear");
		
		setupAsPLayerGun("gun_spear");
		
		hoverInfo 	= "spear";
		detailString= "Pointy spear. Deals good damage and knocks enemies back. 1 damage.";
		itemName	=  "Hunting Spear";
		cost 		= 2000;
		sellCost 	= 700;
	}
}
