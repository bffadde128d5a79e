/// <summary>
/// Adds 0.01 to the summed looting modifier; Butterfingers cancels it exactly.
/// </summary>
public class Trait_grabby: Trait
{

	public Trait_grabby()
	{
		name = "Grabby";
		modifier = .01f;
		description = "These hands have a mind of their own. Loot items slightly faster.";
		isLootingMOdifier = true;
		saveString = "grabby";
	}
}
