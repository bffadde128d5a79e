/// <summary>
/// Knife inventory item bound to gun_knife, using the invknife sprite and Knife hover text, with
/// cost 300 and sell price 150.
/// </summary>
public class INVgun_knife : CRInventoryItem
{
	public INVgun_knife()
	{
		saveName = "inventory_gun_knife";
		
		setSprite("invknife");
		
		setupAsPLayerGun("gun_knife");

		hoverInfo = "Knife";
		detailString = "Deadly knife. Close range, Requires no ammo. 0.38 damage.";
		itemName =  "Knife";
		cost = 300;
		sellCost = 150;
	}
}
