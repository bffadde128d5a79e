/// <summary>
/// Adds its modifier of 1 to the manager's summed tactical modifier.
/// </summary>
public class Trait_Tactician : Trait
{
	public Trait_Tactician()
	{
		name = "Tactician";
		modifier =1;
		description = "The crewmen improves accuracy for the entire fleet.";
		tacticalbonus = true;
		saveString = "tactician";
	}
}
