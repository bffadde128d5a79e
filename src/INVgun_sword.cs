/// <summary>
/// Adventurer's Sword inventory item bound to the gun_sword player gun, using Sword hover text,
/// with cost 2000 and sell price 700.
/// </summary>
public class INVgun_sword : CRInventoryItem
{
	public INVgun_sword()
	{
		saveName = "inventory_gun_sword";
		
		setSprite("inventory_gun_sword");
		
		setupAsPLayerGun("gun_sword");
		
		hoverInfo 	= "Sword";
		detailString= "You know what time it is? Deals good damage at a fairly quick speed. 0.5 damage.";
		itemName	=  "Adventurer's Sword";
		cost 		= 2000;
		sellCost 	= 700;
	}
}
