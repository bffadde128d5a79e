/// <summary>
/// HP upgrade whose hpBoost of 20 adds to the manager's total; its inventory and sprite strings
/// pair with INVupgrade_hp20.
/// </summary>
public class Upgrade_hp20:CrewmanUpgrade
{
	
	public Upgrade_hp20()
	{
		name = "HP +20";
		description= "This device boosts the overall health and wellness of a crewman. + 20 hp";
		saveString = "hp20";
		modifier = 20.0f;
		inventoryString = "inventory_hp20";
		spriteString = "boost_20hp";
		hpBoost = 20;
		hoverString = "hp +20";
	}
	
}
