/// <summary>
/// Marks a cooldown trait with -1, the mirror of Fast Reaction Time's +1.
/// </summary>
public class Trait_slowshot : Trait
{

	public Trait_slowshot()
	{
		name = "Slow Reaction Time";
		modifier = -1f;
		description = "Catch! Oh... too late sorry. Slow firing speed.";
		cooldownMod = true;
		saveString = "slowshot";
	}
}
