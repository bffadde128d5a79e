/// <summary>
/// Rocket Launcher inventory item bound to the gun_rocketlauncher player gun, with its sprite,
/// detail text listing 5 damage, cost 6000 and sell price 2500.
/// </summary>
public class INVgun_rocketlauncher : CRInventoryItem
{
	public INVgun_rocketlauncher()
	{
		saveName = "inventory_gun_rocketlauncher";
		
		setSprite("inventory_gun_rocketlauncher");
		
		setupAsPLayerGun("gun_rocketlauncher");
		
		hoverInfo 	= "Gun";
		detailString= "Explosive weapon. Long range, high damage, slow reload. 5 damage.";
		itemName	=  "Rocket Launcher";
		cost 		= 6000;
		sellCost 	= 2500;
	}
}
