/// <summary>
/// Riot Shield inventory item bound to gun_riotshield, with detail text about blocking bullets and
/// pushing enemies, cost 1000 and sell price 250.
/// </summary>
public class INVgun_riotshield : CRInventoryItem
{
	public INVgun_riotshield ()
	{
		saveName = "inventory_gun_riotshield";
		
		setSprite("inventory_gun_riotshield");
		
		setupAsPLayerGun("gun_riotshield");
		
		hoverInfo 	= "Gun";
		detailString= "Great for quelling disorder. No damage, blocks enemy bullets, pushes enemys back. ";
		itemName	=  "Riot Shield";
		cost 		= 1000;
		sellCost 	= 250;
	}
}
