/// <summary>
/// Adds 10 to the summed chance that the manager reports from GetChanceToTakeMoney.
/// </summary>
public class Trait_greed : Trait
{
	public Trait_greed()
	{
		name = "Greed";
		modifier = 10f;
		description= "This crewman likes to take a bit off the top. 10% chance to keep money picked up by this crewman.";
		takesMoney = true;
		saveString = "greed";
	}
}
