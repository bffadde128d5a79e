public class trait_fastshot : Trait
{

	/// <summary>
	/// Shares its name with Trait_slowshot, so a crewman can hold only one of the two.
	/// </summary>
	public trait_fastshot()
	{
		name = "Slow Reaction Time";
		modifier = 1f;
		description = "This crewmen is very quick to the trigger. Faster firing speed.";
		cooldownMod = true;
		saveString = "fastshot";
	}
}
