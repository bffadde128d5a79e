/// <summary>
/// The manager reads this trait as the diplomat flag behind IsDiplomat.
/// </summary>
public class Trait_diplomat:Trait
{

	public Trait_diplomat()
	{
		name = "Diplomat" ;
		modifier = 5;
		description = "Pompous, yet dignified. This crewmen increases the chance of friendly alien encounters.";
		isDiplomat = true;
		saveString = "diplomat";
	}
}
