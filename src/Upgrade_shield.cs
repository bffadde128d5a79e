/// <summary>
/// Shield upgrade: it sets isShield and gives no HP boost, so the manager's HasShield turns true
/// once it is added.
/// </summary>
public class Upgrade_shield:CrewmanUpgrade
{
	
	public Upgrade_shield()
	{
		name = "Shield";
		description= "This device follows your crewmen and projects a 10hp shield around them that can slowly recharge.";
		saveString = "shield";
		modifier = 0.0f;
		isShield = true;
		inventoryString = "inventory_shield";
		spriteString = "boost_shield";
		hoverString = "Shield";
	}
	
}
