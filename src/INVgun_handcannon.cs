/// <summary>
/// Arm Cannon inventory item bound to the gun_handcannon player gun, with its sprite, detail text
/// listing 2 damage, cost 2000 and sell price 500.
/// </summary>
public class INVgun_handcannon : CRInventoryItem
{
	public INVgun_handcannon()
	{
		saveName = "inventory_gun_handcannon";
		
		setSprite("inventory_gun_handcannon");
		
		setupAsPLayerGun("gun_handcannon");
		
		hoverInfo 	= "Gun";
		detailString= "Experimental cannon attached to the users arm. Moderate range. 2 damage.";
		itemName	=  "Arm Cannon";
		cost 		= 2000;
		sellCost 	= 500;
	}
}
