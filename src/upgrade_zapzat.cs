/// <summary>
/// Zap Zat upgrade: it sets isZapZat without an HP boost, so HasZapZat turns true. Its strings pair
/// with INVupgrade_zapzat.
/// </summary>
public class upgrade_zapzat:CrewmanUpgrade
{
	
	public upgrade_zapzat()
	{
		name = "Zap Zat";
		description= "This micro satellite orbits a crewmen. It has a low power laser it can fire to defend its owner.";
		saveString = "zapzat";
		modifier = 0.0f;
		isZapZat = true;
		inventoryString = "inventory_zapzat";
		spriteString = "boost_zapzat";
		hoverString = "Zap Zat";
	}
}
