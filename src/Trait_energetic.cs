/// <summary>
/// Adds 0.3 to the manager's summed movement modifier; with Lethargic's -0.06 the total would be
/// 0.24.
/// </summary>
public class Trait_energetic : Trait
{
	public Trait_energetic()
	{
		name = "Energetic";
		modifier = .3f;
		description = "This crewmen is highly motivated to follow your commands. Moves faster.";
		isMovementModifier = true;
		saveString = "energetic";
	}
}
