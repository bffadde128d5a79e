/// <summary>
/// Inventory item that sets up the gun_ar15 player gun with its sprite, detail text, cost 4000 and
/// sell price 1500.
/// </summary>
public class INVgun_ar15 : CRInventoryItem
{
	public INVgun_ar15()
	{
		saveName = "inventory_gun_ar15";
		
		setSprite("inventory_gun_ar15");
		
		setupAsPLayerGun("gun_ar15");
		
		hoverInfo 	= "Gun";
		detailString= "Human Military grade rifle. Fast firing speed, good range. 1 damage.";
		itemName	=  "Assault Rifle";
		cost 		= 4000;
		sellCost 	= 1500;
	}
}
