/// <summary>
/// Marks a cooldown trait with +1, the mirror of Slow Reaction Time's -1.
/// </summary>
public class trait_fastshot : Trait
{

	public trait_fastshot()
	{
		name = "Fast Reaction Time";
		modifier = 1f;
		description = "This crewmen is very quick to the trigger. Faster firing speed.";
		cooldownMod = true;
		saveString = "fastshot";
	}
}
