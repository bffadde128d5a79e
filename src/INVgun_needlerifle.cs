/// <summary>
/// Needle Rifle inventory item bound to gun_needlerifle, with detail text and the same 500 cost and
/// 125 sell price as the needle pistol.
/// </summary>
public class INVgun_needlerifle : CRInventoryItem
{
	public INVgun_needlerifle()
	{
		saveName = "inventory_gun_needlerifle";
		
		setSprite("inventory_gun_needlerifle");
		
		setupAsPLayerGun("gun_needlerifle");
		
		hoverInfo 	= "Gun";
		detailString= "Shoots large sharp Flechettes of plastic. Rapid fire, low damage. 0.2 damage.";
		itemName	=  "Needle Rifle";
		cost 		= 500;
		sellCost 	= 125;
	}
}
