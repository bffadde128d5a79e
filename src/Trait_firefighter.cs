/// <summary>
/// Adds 0.15 to the manager's summed fire repair modifier, FireRepMod.
/// </summary>
public class Trait_firefighter:Trait
{

	public Trait_firefighter()
	{
		name = "Fire Fighter";
		modifier = 0.15f;
		description = "Makes fire tap out. Repairs all fires slightly faster.";
		fireRepMod = true;
		saveString = "ff";
	}
}
