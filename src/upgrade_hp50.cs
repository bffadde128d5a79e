/// <summary>
/// HP upgrade that adds 50 to the manager's total; with Upgrade_hp20 also fitted, the total is 70.
/// </summary>
public class upgrade_hp50:CrewmanUpgrade
{

	public upgrade_hp50()
	{
		name = "HP +50";
		description= "This device boosts the overall health and wellness of a crewman. + 50 hp";
		saveString = "hp50";
		modifier = 50.0f;
		inventoryString = "inventory_hp50";
		spriteString = "boost_50hp";
		hpBoost = 50;
		hoverString = "hp +50";
	}
}
