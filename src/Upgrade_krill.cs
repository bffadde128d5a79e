/// <summary>
/// Krill upgrade: it sets isKrill with no HP boost, so the manager's HasKrill turns true. Its
/// strings match INVkrill's save name and sprite.
/// </summary>
public class Upgrade_krill:CrewmanUpgrade
{
	
	public Upgrade_krill()
	{
		name = "Srill";
		description = "The srill requires a lifetime of training to bond with. This has been genetically modifed to be bonded to anyone at dramitically reduced power.";
		saveString = "krill";
		modifier = 0.0f;
		isKrill = true;
		inventoryString = "inventory_krill";
		spriteString = "boost_krill";
		hoverString = "Srill";
	}
	
}
