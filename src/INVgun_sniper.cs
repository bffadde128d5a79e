/// <summary>
/// Sniper Rifle inventory item bound to the gun_sniper player gun, with detail text listing 5
/// damage, cost 7000 and sell price 3000.
/// </summary>
public class INVgun_sniper : CRInventoryItem
{
	public INVgun_sniper()
	{
		saveName = "inventory_gun_sniper";
		
		setSprite("inventory_gun_sniper");
		
		setupAsPLayerGun("gun_sniper");
		
		hoverInfo 	= "Gun";
		detailString= "Precise scoped weapon. High damage and long range, Long cooldown. 5 damage.";
		itemName	=  "Sniper Rifle";
		cost 		= 7000;
		sellCost 	= 3000;
	}
}
